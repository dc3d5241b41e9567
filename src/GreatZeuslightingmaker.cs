using System.Collections;
using UnityEngine;

/// <summary>The lightning bolt's strike: its effect shown at the target for a moment.</summary>
public class GreatZeuslightingmaker : MonoBehaviour {

	public Vector3 target;
	public GameObject Lightning;
	public float duration = 0.5f;

	public IEnumerator Fire() {
		GameObject bolt = Instantiate(Lightning, target, Quaternion.identity);
		yield return new WaitForSeconds(duration);
		Destroy(bolt);
	}
}
