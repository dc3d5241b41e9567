using System.Collections;
using UnityEngine;

/// <summary>
/// Enabled, it flings its object (the body) back on a short arc, then disables itself.
/// Scene: add it disabled.
/// </summary>
public class ThrowObject : MonoBehaviour {

	public float Distance = 6f;

	void OnEnable() {
		StartCoroutine(Throw());
	}

	IEnumerator Throw() {
		yield return ProjectileMotion.Arc(transform, transform.position - transform.forward * Distance, 4f, 1f);
		enabled = false;
	}
}
