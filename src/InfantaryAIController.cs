/*
 * Runs an infantry soldier's AI loop: after a random 1–2 second start delay, it checks for a
 * target each pass. If the target is beyond LimitDistanse, the soldier walks toward it and then
 * fires a long burst. If the target is in range, it fires one burst per pass. Start must load
 * troop and info before the loop reads them. The loop polls the IsShooting flag, which
 * StartShooting sets and clears, so one burst is awaited before the next pass.
 */
using UnityEngine;
using System.Collections;


public class InfantaryAIController : TroopAIController, SoldierAIController {


	public bool TestMode = false;

	private int troopid;



	#region Unity Methods

	private void Start () {

		base.Start ();

		troop = GetComponent<SoldierController> ();

		info = troop.info;

		troop.Idle ();

		if (TestMode) {
			EnableAI();
		}  


	}


	public override void EnableAI () {
		base.EnableAI ();
		// Only a SniperTower in the children, if there is one, is told that the AI was turned on.
		if (GetComponentInChildren <SniperTower>()) {
			GetComponentInChildren<SniperTower>().onAIEnable();
		}
	}


	protected override IEnumerator StartAI () {

		// The random wait staggers units enabled in the same frame.
		yield return new WaitForSeconds (Random.Range (1.0f, 2.0f));

		troopid = info.troop_type;

		while (AIActivated) {
			if (HasTarget()) {
				if (distanse > LimitDistanse) {

					// The soldier walks for one second, then StartShooting halts it and fires for
					// 4.7 seconds; with attack_rate 1 that is shots at 0, 1, 2, 3 and 4 seconds.
					if (StartMovementTowardTarget (0)) {

						yield return new WaitForSeconds (1.0f);
						StartCoroutine (StartShooting (4.7f));

						while (IsShooting) {
							yield return new WaitForSeconds (0.2f);
						}
					}
				}  else {
					// A burst as long as one attack_rate gives one shot per pass while the target
					// stays.
					StartCoroutine (StartShooting (info.attack_rate));

					while (IsShooting) {
						yield return new WaitForSeconds (0.2f);
					}
					StopShooting ();
				}
			
			}else {
				StopShooting ();
				StopMovement ();
				FindTarget ();
			}
			yield return new WaitForSeconds (Random.Range (0.2f, 0.5f));
		}
	}

	protected override IEnumerator StartShooting (float firingDuration) {

		troop.StopMovement ();

		IsShooting = true;
		float time = 0;
		// Each shot advances time by attack_rate, so the shot count is firingDuration divided by
		// attack_rate, rounded up.
		while (time < firingDuration) {
			if (HasTarget ()) {
				troop.StartFiring ();
				yield return new WaitForSeconds (info.attack_rate);
			} else {
				IsShooting = false;
				SetTarget (null);
				break;
			}
			time += info.attack_rate;
		}
		IsShooting = false;

		troop.StopFiring ();
	}

	protected override void LookAtFunc () {
		if (GetTarget () && AIActivated) {
			base.LookAtFunc ();
			// Only the yaw is kept, so the soldier turns toward the target without tilting.
			transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		}
	}


	#endregion Unity Methods



	#region Weapon Systems

	public void ShootRifle () {
		if (HasTarget()) {
			weaponSystem.FireBullet(GetTarget ());
		}
	}

	public void ThrowGrenade () {
		if (HasTarget()) {
			weaponSystem.ThrowGrenade(GetTarget().transform);
		}
	}

	#endregion Weapon Systems



	/// <summary>
	/// The time argument is ignored, and the method always reports that movement started.
	/// </summary>
	protected override bool StartMovementTowardTarget (float time) {
		
		troop.StartMovement ();

		return true;


	}

	protected override void StopMovement () {
		base.StopMovement ();
	
	}

	public void StopCrouch ()
	{
		((SoldierController)troop).EnableCrouch (false);
	}


}
