using UnityEngine;

/// <summary>
/// Turns this object to face the main camera every frame; pointers also bob vertically by magnitude
/// units.
/// </summary>
public class SceneToUIPosition : MonoBehaviour {

	private Camera mainCam;
	[SerializeField]private bool isPointer = false;	
	[SerializeField]private float magnitude = 5f;

	// Use this for initialization
	void Start () {
		mainCam = Camera.main;

		if(isPointer)
		{
			// Tween starts from the local Y at Start, so it ping-pongs between that Y and Y plus
			// magnitude, one second each way.
			LeanTween.moveLocalY(this.gameObject, transform.localPosition.y + magnitude, 1).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();	
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(mainCam.transform);
	}
}
