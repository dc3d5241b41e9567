/*
 * Each time the object is enabled, it logs Type and copies it to the Animator's integer parameter
 * "Type"; the other public methods do nothing.
 */
using UnityEngine;

public class ToyAnimatedIcon : MonoBehaviour {

	public Animator animator;
	public int Type;
	void OnEnable()
	{
		Debug.Log(Type);
		// Fetched again on every enable, replacing any Animator assigned in the inspector.
		animator = GetComponent<Animator>();
		animator.SetInteger("Type", Type);
	}

	
	void Update ()
	{
	}
	
	public void PlayAttackSound ()
	{
		
	}

	public void OnShootArrow ()
	{
		
	}

	public void OnFireWaveAnim ()
	{
		
	}

	public void OnShockWaveAnim ()
	{
		
	}


	public void OnEarthQuakeAnim ()
	{
		
	}

	public void OnWalkSound ()
	{
		
	}

	public void OnShootProjectile ()
	{
		
	}

	public void OnShootRifle ()
	{
		
	}
	
	public void ShootProjectile ()
	{
		
	}
}
