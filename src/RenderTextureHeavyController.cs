/*
 * Passes the inspector Type to the animator at start, then every five seconds clears Run and
 * Attack and, about half the time, sets Attack.
 */
using UnityEngine;

public class RenderTextureHeavyController : MonoBehaviour {

	public Animator animator;
	private float randomValue;
	public int Type;
	void Start () {
		animator.SetInteger ("Type", Type);
		InvokeRepeating("Repeat",1.0f,5.0f);
	}
	public void Repeat()
	{
		animator.SetBool ("Run",false);
		animator.SetBool ("Attack",false);
		randomValue = Random.value;
		if(randomValue >0.5f)
		{
			animator.SetBool("Run",false);
		}
		else
		{
			animator.SetBool("Attack",true);
		}
	}
	void Update () {
		
	}
}
