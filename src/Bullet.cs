using UnityEngine;

/// <summary>Pooled bullet of LaserController1: back to the pool on a hit, on the ground or after its lifetime.</summary>
public class Bullet : Shot {

	public float lifeTime = 3f;

	void OnEnable() {
		Invoke("End", lifeTime);
	}

	protected override void End() {
		CancelInvoke("End");
		PoolingSystem.DestroyAPS(gameObject);
	}
}
