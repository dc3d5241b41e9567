using UnityEngine;

/// <summary>
/// Pulses its object's scale while enabled; back to the normal scale when disabled.
/// </summary>
public class ScaleAnimation : MonoBehaviour {

	public float Amount = 0.15f;
	public float Speed = 6f;
	Vector3 normalScale;
	float startTime;

	void Awake() {
		normalScale = transform.localScale;
	}

	void OnEnable() {
		startTime = Time.time;
	}

	void Update() {
		transform.localScale = normalScale * (1 + Amount * Mathf.Abs(Mathf.Sin((Time.time - startTime) * Speed)));
	}

	void OnDisable() {
		transform.localScale = normalScale;
	}
}
