using UnityEngine;

/// <summary>
/// What every shot shares: it damages the first unit of the side it is aimed at (tag == TargetTag)
/// once and ends there, passes through anything else, and ends on the ground.
/// </summary>
public abstract class Shot : MonoBehaviour {

	public string TargetTag;
	public float damage;
	public Transform source;

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag(TargetTag) && other.GetComponent<HealthController>()) {
			other.GetComponent<HealthController>().getHitWithDamage(damage);
			if (other.GetComponent<TroopController>())
				other.GetComponent<TroopController>().HitReaction();
			End();
		} else if (other.CompareTag(GameConstants.TAGS.TAG_GROUND)) {
			End();
		}
	}

	/// <summary>Ends the shot at once, so it hits nothing more, and destroys it.</summary>
	protected virtual void End() {
		gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
