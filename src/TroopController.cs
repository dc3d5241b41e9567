using UnityEngine;

/// <summary>
/// Base of every unit: its info, health and sound, and a plain walk forward while moving.
/// Scene: each unit root carries its TroopController, a HealthController, an AudioSource and a
/// Collider (and a Rigidbody with useGravity off for the commando, robot and bear), with TargetPoint
/// a direct child of the root (the aim point; its parent's tag is the side). The scene sets
/// info.category_type and info.troop_type; TroopSpawner fills in the rest.
/// </summary>
public class TroopController : MonoBehaviour {

	public TroopInfo info = new TroopInfo();
	public AudioSource t_sound;
	public AudioClip[] clips;
	public HealthController health;
	public Transform TargetPoint;
	public float WalkSpeed = 3f;
	public bool IsMoving;
	Renderer[] renderers;
	Material[] liveMaterials;

	protected void OnEnable() {
		health = GetComponent<HealthController>();
		t_sound = GetComponent<AudioSource>();
		IsMoving = false;
		// A unit taken again from the pool gets back the materials its death blackened.
		if (liveMaterials == null) {
			renderers = GetComponentsInChildren<Renderer>(true);
			liveMaterials = System.Array.ConvertAll(renderers, r => r.sharedMaterial);
		} else {
			for (int i = 0; i < renderers.Length; i++)
				renderers[i].sharedMaterial = liveMaterials[i];
		}
	}

	void Update() {
		if (IsMoving) {
			transform.position += transform.forward * WalkSpeed * Time.deltaTime;
		}
	}

	/// <summary>Takes a copy of the info at full health; the turret has no HealthController.</summary>
	public virtual void SetTroopInfo(TroopInfo info) {
		this.info = new TroopInfo(info);
		this.info.current_health = this.info.max_health;
		if (health) {
			health.IsDead = false;
		}
	}

	public virtual void StartMovement() { IsMoving = true; }

	public virtual void StopMovement() { IsMoving = false; }

	public virtual void StartFiring() { IsMoving = false; }

	public virtual void StopFiring() { }

	public virtual void Idle() { IsMoving = false; }

	public virtual void OnDead() { IsMoving = false; }

	public virtual void HitReaction() { }

	public virtual void PlayWinCelebration() { IsMoving = false; }
}
