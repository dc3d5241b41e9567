using UnityEngine;

/// <summary>
/// The foot soldier, also the rider of a bear. Scene: wire animator (bools "Walk", "Fire",
/// "Crouch", "Death"); the infantry's "Fire" state event sends ShootRifle (InfantaryAIController).
/// </summary>
public class SoldierController : TroopController {

	public Animator animator;

	public override void StartMovement() {
		base.StartMovement();
		animator.SetBool("Walk", true);
	}

	public override void StopMovement() {
		base.StopMovement();
		animator.SetBool("Walk", false);
	}

	public override void StartFiring() {
		base.StartFiring();
		animator.SetBool("Walk", false);
		animator.SetBool("Fire", true);
	}

	public override void StopFiring() {
		base.StopFiring();
		animator.SetBool("Fire", false);
	}

	public void EnableCrouch(bool enable) {
		animator.SetBool("Crouch", enable);
	}

	/// <summary>A rider may have no collider or AI of its own.</summary>
	public override void OnDead() {
		base.OnDead();
		animator.SetBool("Death", true);
		if (GetComponent<Collider>()) {
			GetComponent<Collider>().enabled = false;
		}
		if (GetComponent<TroopAIController>()) {
			GetComponent<TroopAIController>().DisableAI();
		}
		Invoke("DestroySoldier", 4f);
	}

	void DestroySoldier() {
		PoolingSystem.DestroyAPS(gameObject);
	}
}
