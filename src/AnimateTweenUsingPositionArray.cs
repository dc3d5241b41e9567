using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// When enabled, puts its panel on the first of Positions (local) and moves it through the others,
/// then raises OnInAnimation.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public static event Action OnInAnimation = delegate { };

	public Vector3[] Positions;
	public float StepTime = 0.15f;

	void OnEnable() {
		StartCoroutine(MoveIn());
	}

	IEnumerator MoveIn() {
		transform.localPosition = Positions[0];
		for (int i = 1; i < Positions.Length; i++) {
			for (float t = 0; t < StepTime; t += Time.deltaTime) {
				transform.localPosition = Vector3.Lerp(Positions[i - 1], Positions[i], t / StepTime);
				yield return null;
			}
			transform.localPosition = Positions[i];
		}
		OnInAnimation();
	}
}
