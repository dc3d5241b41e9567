using UnityEngine;

/// <summary>Rocket of BaseCannonController: destroyed on a hit, on the ground or after its lifetime.</summary>
public class Rocket : Shot {

	public float lifeTime = 5f;

	void Start() {
		Destroy(gameObject, lifeTime);
	}
}
