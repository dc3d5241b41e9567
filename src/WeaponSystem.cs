using UnityEngine;

/// <summary>
/// A unit's weapons, hitting the other side with its info.attack_damage: sword and earthquake hit
/// directly; bullets, rockets and grenades go through the unit's LaserController1,
/// BaseCannonController and CarpetBombingController children.
/// Scene: on the unit root; bulletMuzzle/rocketMuzzle are muzzle-flash children (the commando's);
/// keep SwordReach at or above a melee unit's LimitDistanse.
/// </summary>
public class WeaponSystem : MonoBehaviour {

	public GameObject bulletMuzzle;
	public GameObject rocketMuzzle;
	public float SwordReach = 8f;
	public float EarthquakeRadius = 8f;
	public bool IsAttacking;

	float Damage {
		get { return GetComponent<TroopController>().info.attack_damage; }
	}

	void Hit(TroopController target) {
		target.health.getHitWithDamage(Damage);
		target.HitReaction();
	}

	public void SwingSword(TroopController target) {
		IsAttacking = true;
		if (Vector3.Distance(transform.position, target.transform.position) <= SwordReach) {
			Hit(target);
		}
	}

	public void FireBullet(TroopController target, int i = 0) {
		IsAttacking = true;
		GetComponentsInChildren<LaserController1>()[i].FireBullet(target.TargetPoint.position, Damage,
			GetComponent<TroopController>().info.attack_accuracy, TroopAIController.OtherSide(this));
	}

	public void FireRocket(TroopController target, int i = 0) {
		IsAttacking = true;
		GetComponentsInChildren<BaseCannonController>()[i].FireRocket(target.TargetPoint.position,
			TroopAIController.OtherSide(this), Damage, GetComponent<TroopController>().info.attack_accuracy);
	}

	public void ThrowGrenade(Transform target) {
		IsAttacking = true;
		GetComponentInChildren<CarpetBombingController>().ReleaseBomb(target.GetComponent<TroopController>().TargetPoint, Damage);
	}

	public void createEarthquake(Transform target) {
		IsAttacking = true;
		foreach (TroopController unit in TroopAIController.LivingUnits(TroopAIController.OtherSide(this))) {
			if (Vector3.Distance(unit.transform.position, target.position) <= EarthquakeRadius) {
				Hit(unit);
			}
		}
	}

	public void NotAttacking() {
		IsAttacking = false;
	}
}
