/*
 * Makes an attached Image blink forever: visible at full scale, then hidden at about half scale
 * after 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Sparkle : MonoBehaviour {

	public Image Image;

	void Start () {
		Image = GetComponent<Image>();
	
		Animate ();
	}
	
	public void Animate ()
	{
		Image.enabled = true;
		
		StartCoroutine(Flipping () );
	}
	
	IEnumerator Flipping()
	{
		Image.transform.localScale = new Vector3(1f,1f,1f);
		yield return new WaitForSeconds(.1f);
		Image.transform.localScale = new Vector3(.54f,.54f,.54f);
		Image.enabled = false;
		yield return new WaitForSeconds(.1f);
		Image.transform.localScale = new Vector3(1f,1f,1f);
		yield return new WaitForSeconds(2);
		// Each pass waits 0.1 + 0.1 + 2 = 2.2 seconds before restarting, so the image is hidden
		// for about 2.1 seconds of every cycle.
		Animate();
	
	}
}
