/*
 * Moves a transform to a target over a duration on a parabolic arc; Animate runs this on its own
 * object.
 */
using System.Collections;
using UnityEngine;

/// <summary>Moves its object on an arc to Target (the robot's jump, a knock-back).</summary>
public class ProjectileMotion : MonoBehaviour {

	public Vector3 Target;
	public float Height = 3f;
	public float Duration = 0.8f;

	public void Animate() {
		StartCoroutine(Arc(transform, Target, Height, Duration));
	}

	public static IEnumerator Arc(Transform t, Vector3 target, float height, float duration) {
		Vector3 start = t.position;
		for (float time = 0; time < duration; time += Time.deltaTime) {
			float k = time / duration;
			// 4k(1-k) peaks at 1 when k is 0.5, so the arc rises Height above the straight line.
			t.position = Vector3.Lerp(start, target, k) + Vector3.up * height * 4f * k * (1f - k);
			yield return null;
		}
		t.position = target;
	}
}
