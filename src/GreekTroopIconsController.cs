/*
 * Controls the icon Animator's "Attack" flag: enabling the icon sets it true, and RunAnimation
 * clears it, then sets it true again after one second.
 */
using UnityEngine;

public class GreekTroopIconsController : MonoBehaviour {

	public Animator animator;
	public int Type;
	// Use this for initialization
	void OnEnable () {
		animator = GetComponent<Animator>();
		animator.SetBool("Attack",true);
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void RunAnimation(){
		animator.SetBool("Attack",false);
		// Invoke finds AttackAnimation by its name string, so renaming that method breaks this
		// call.
		Invoke("AttackAnimation",1.0f);
	}
	public void AttackAnimation() {
		animator.SetBool("Attack",true);
	}	
	public void PlayAttackSound() {

	}
	public void OnShootArrow()
	{
	}
	
	public void OnFireWaveAnim()
	{
	}
	public void OnShockWaveAnim()
	{
	}
	public void OnEarthQuakeAnim()
	{
	}
	public void OnWalkSound()
	{
	}
	public void OnShootProjectile()
	{
	}
	public void OnShootRifle ()
	{
	}
	public void ShootProjectile()
	{
	}
}
