/*
 * From one second after Start, sets the animator's Timer flag to a coin flip, repeating at an
 * interval drawn once.
 */
using UnityEngine;

public class RenderTextureController : MonoBehaviour {

	public Animator animator;
	private float randomValue;
	void Start () {
		InvokeRepeating("Repeat",1.0f,Random.value);
	}
	public void Repeat()
	{
		randomValue = Random.value;
		if(randomValue >0.5f)
		{
			animator.SetBool("Timer",true);
		}
		else
		{
			animator.SetBool("Timer",false);
		}
	}
	void Update () {
	
	}
}
