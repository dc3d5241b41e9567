/*
 * Subtracts hits from its unit's health and reports death to TroopController.OnDead.
 */
using UnityEngine;

/// <summary>A unit's health, kept in its TroopController's info.current_health.</summary>
public class HealthController : MonoBehaviour {

	public bool IsDead;

	void OnEnable() {
		IsDead = false;
	}

	public void getHitWithDamage(float damage) {
		// Ignoring hits once dead keeps OnDead from running twice.
		if (IsDead) {
			return;
		}
		TroopController troop = GetComponent<TroopController>();
		troop.info.current_health -= damage;
		if (troop.info.current_health <= 0) {
			IsDead = true;
			troop.OnDead();
		}
	}
}
