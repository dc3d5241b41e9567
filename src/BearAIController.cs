/*
 * Drives a bear melee unit's behaviour as coroutines. Start takes the BearController on the same
 * object, copies its info, sets it idle and, in TestMode, turns the AI on itself. StartAI waits
 * one to three seconds, then repeats every 0.2 to 0.5 seconds while AIActivated: beyond
 * LimitDistanse it starts moving, within range it runs a StartShooting burst and waits for it to
 * end, and with no target it stops and searches. StartShooting and StartAI share the IsShooting
 * flag to hand control back and forth.
 */
using UnityEngine;
using System.Collections;

public class BearAIController : TroopAIController, MaleeAIController, SoldierAIController
{
	public bool TestMode;

	private int troopid;
	
	
	public BearAIController()
	{
	}
	
	// Use this for initialization
	void Start()
	{
        base.Start();

		this.troop = this.GetComponent<BearController>();
		this.info = this.troop.info;
		this.troop.Idle();

		if(TestMode) {
			this.EnableAI();
		}
	}
	
	protected override IEnumerator StartAI()
	{
		yield return new WaitForSeconds(Random.Range(1f, 3f));

		this.troopid = info.troop_type;
		
		while(AIActivated) {
			
			if(this.HasTarget()) {
				
				if(this.distanse > this.LimitDistanse) {
					if(this.StartMovementTowardTarget(0)) {
						
					}
				}
				else {
					
					// attack_rate is both the burst length and the swing interval, so with
					// attack_rate 1.5 the burst loop runs once: time 0 is below 1.5, one swing, a
					// 1.5 second wait, time becomes 1.5 and the loop ends.
					StartCoroutine(this.StartShooting(this.info.attack_rate));
					// Polling IsShooting keeps the outer loop from starting another burst or
					// moving while this one is still running.
					while(IsShooting) {
						yield return new WaitForSeconds(0.2f);
					}
					this.StopShooting();
				}	
				
			}
			else {
                this.StopShooting();
				this.StopMovement();
				this.FindTarget();
			}
				
			yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
		}
	}
	
	protected override IEnumerator StartShooting(float firingDuration)
	{
		IsShooting = true;
		float time = 0;
		while(time < firingDuration) {
			
			if(HasTarget()) {
				
				weaponSystem.SwingSword(this.GetTarget());
				this.troop.StartFiring();
				
				yield return new WaitForSeconds(this.info.attack_rate);
				
				// Called only after the wait, so the swing state lasts one full attack_rate
				// interval.
				weaponSystem.NotAttacking();
			}
			else {
				IsShooting = false;
				this.SetTarget(null);
				break;
			}
			
			time+= this.info.attack_rate;
		}
		
		this.IsShooting = false;
		this.StopShooting();
	}
	
	protected override void LookAtFunc()
	{
		if(GetTarget() && AIActivated) {
			base.LookAtFunc();
			// Keeps only the yaw from the base rotation so the model stays upright.
			transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
		}
	}

	public void ThrowGrenade() {
		if(HasTarget()) {
			this.weaponSystem.ThrowGrenade(this.GetTarget().transform);
		}
	}
	
	protected override bool StartMovementTowardTarget(float time)
	{
		troop.StartMovement();
		return true;
	}
	
	
	public void OnEarthQuake() {
		
		if(this.GetTarget()) {
			this.weaponSystem.createEarthquake( this.GetTarget().transform );
		}
	}


	protected override void StopMovement() {
		base.StopMovement();
	}

	public void StopCrouch() {
		((SoldierController)this.troop).EnableCrouch( false );
	}
}
