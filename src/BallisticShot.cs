using System.Collections;
using UnityEngine;

/// <summary>
/// A shot that flies in an arc from Projectile to Target, launched at firingAngle under gravity,
/// and is destroyed where it lands if it hit nothing on the way. Once IsActivated it starts its
/// flight by itself when shoot() was not called.
/// </summary>
public abstract class BallisticShot : Shot {

	public Transform Projectile;
	public Vector3 Target;
	public bool IsActivated;
	public float firingAngle = 45f;
	public float gravity = 9.8f;
	bool flying;

	void Update() {
		if (IsActivated && !flying)
			shoot();
	}

	public void shoot() {
		flying = true;
		StartCoroutine(Fly());
	}

	IEnumerator Fly() {
		float distance = Vector3.Distance(Projectile.position, Target);
		// Launch speed that carries the shot over that distance at firingAngle.
		float speed = Mathf.Sqrt(distance * gravity / Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad));
		float vx = speed * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		float vy = speed * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
		float flightDuration = distance / vx;
		Projectile.rotation = Quaternion.LookRotation(Target - Projectile.position);
		float elapsed = 0;
		while (elapsed < flightDuration) {
			Projectile.Translate(new Vector3(0, (vy - gravity * elapsed) * Time.deltaTime, vx * Time.deltaTime));
			elapsed += Time.deltaTime;
			yield return null;
		}
		End();
	}
}
