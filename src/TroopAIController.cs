using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Animation-event handlers that the unit controllers look up by type.
public interface MaleeAIController { void OnEarthQuake(); }
public interface SoldierAIController { void ThrowGrenade(); }
public interface ArcherAIController { void ShootArrow(); }

/// <summary>
/// Base of the unit AIs: keeps the nearest living unit of the other side as target, its distance
/// current and the unit turned to it. When no such unit is left, the winning side celebrates.
/// </summary>
public abstract class TroopAIController : MonoBehaviour {

	public float LimitDistanse = 10f;
	public TroopController troop;
	public TroopInfo info;
	public WeaponSystem weaponSystem;
	public bool AIActivated;
	public bool IsShooting;
	public float distanse;

	TroopController target;

	// Each AI's own Start sets troop and info after calling this.
	protected void Start() {
		weaponSystem = GetComponent<WeaponSystem>();
	}

	void Update() {
		if (!AIActivated) {
			return;
		}
		if (!HasTarget()) {
			FindTarget();
		}
		if (HasTarget()) {
			distanse = Vector3.Distance(transform.position, target.transform.position);
			LookAtFunc();
		}
	}

	public virtual void EnableAI() {
		info = troop.info;
		AIActivated = true;
		StartCoroutine(StartAI());
	}

	public void DisableAI() {
		AIActivated = false;
		IsShooting = false;
		StopAllCoroutines();
	}

	protected abstract IEnumerator StartAI();

	protected abstract IEnumerator StartShooting(float firingDuration);

	protected abstract bool StartMovementTowardTarget(float time);

	protected virtual void LookAtFunc() {
		transform.LookAt(target.transform);
	}

	protected virtual void StopMovement() {
		troop.StopMovement();
	}

	public void StopShooting() {
		IsShooting = false;
		troop.StopFiring();
	}

	public bool HasTarget() {
		return target && target.gameObject.activeInHierarchy && !target.health.IsDead;
	}

	public TroopController GetTarget() {
		return target;
	}

	public void SetTarget(TroopController t) {
		target = t;
	}

	public static string OtherSide(Component unit) {
		return unit.CompareTag(GameConstants.TAGS.PLAYER) ? GameConstants.TAGS.ENEMY : GameConstants.TAGS.PLAYER;
	}

	/// <summary>The living AI units tagged side (active scene objects only).</summary>
	public static List<TroopController> LivingUnits(string side) {
		List<TroopController> units = new List<TroopController>();
		foreach (TroopAIController ai in FindObjectsOfType<TroopAIController>()) {
			if (ai.CompareTag(side) && !ai.GetComponent<HealthController>().IsDead) {
				units.Add(ai.GetComponent<TroopController>());
			}
		}
		return units;
	}

	public void FindTarget() {
		target = null;
		float best = float.MaxValue;
		foreach (TroopController unit in LivingUnits(OtherSide(this))) {
			float d = Vector3.Distance(transform.position, unit.transform.position);
			if (d < best) {
				best = d;
				target = unit;
			}
		}
		if (!target) {
			// No living unit of the other side: every living unit of this side celebrates once.
			foreach (TroopController unit in LivingUnits(tag)) {
				TroopAIController ai = unit.GetComponent<TroopAIController>();
				if (ai.AIActivated) {
					ai.DisableAI();
					unit.StopMovement();
					unit.StopFiring();
					unit.PlayWinCelebration();
				}
			}
		}
	}
}
