using UnityEngine;

public class GunRotater : MonoBehaviour {

	public float speed = 5.0f;
	// Update is called once per frame
	void Update () {
		// Rotates speed degrees per frame, not per second, so the spin rate depends on frame rate.
		transform.Rotate(0,speed,0);
	}
}
