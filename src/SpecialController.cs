using UnityEngine;

/// <summary>
/// The melee fighter with three attack moves. Scene: wire animator (bools "Walk", "Attack",
/// "Attack1", "Special", "Death"); e.g. a "Special" state event sending OnEarthQuake (TarzanAIController).
/// </summary>
public class SpecialController : TroopController {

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
		Attack("Attack");
	}

	public void StartFiring1() {
		Attack("Attack1");
	}

	public void StartFiringSpecial() {
		Attack("Special");
	}

	void Attack(string move) {
		base.StartFiring();
		animator.SetBool("Walk", false);
		animator.SetBool(move, true);
	}

	public override void StopFiring() {
		base.StopFiring();
		animator.SetBool("Attack", false);
		animator.SetBool("Attack1", false);
		animator.SetBool("Special", false);
	}

	public override void OnDead() {
		base.OnDead();
		animator.SetBool("Death", true);
		GetComponent<Collider>().enabled = false;
		GetComponent<TroopAIController>().DisableAI();
		Invoke("DestroySoldier", 4f);
	}

	void DestroySoldier() {
		PoolingSystem.DestroyAPS(gameObject);
	}
}
