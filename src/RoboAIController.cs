/*
 * Runs a robot troop's AI. When the target is farther than LimitDistanse, the robot jumps once if
 * the remaining gap is within jump_dist; otherwise it walks and fires rockets and lasers while
 * running. Within range it stops and fires a burst. The isRuning flag links these paths:
 * StartMovementTowardTarget sets it, StartShooting clears it, and shootwhileRunning keeps firing
 * until it drops. The once flag keeps only one running-fire coroutine alive, even though the loop
 * starts a new one on every pass.
 */
using UnityEngine;
using System.Collections;


public class RoboAIController : TroopAIController, MaleeAIController, SoldierAIController {


	public bool TestMode = false;

	private int troopid;

	public float jump_dist = 15;

	/// <summary>
	/// Holds the same component as troop and is used to call jump.
	/// </summary>
	RoboController robo;
	bool isRuning = false;
	bool once = false;
	#region Unity Methods

	private void Start () {

		base.Start ();

		robo = GetComponent<RoboController> ();

		troop = GetComponent<RoboController> ();

		info = troop.info;

		troop.Idle ();

		if (TestMode) {
			EnableAI();
		}  


	}

	IEnumerator shootwhileRunning(){
		// Later calls made while a running-fire loop is active return at once, so repeated
		// StartCoroutine calls do not stack volleys.
		if(!once){
			once=true;
			while (isRuning) {
				ShootRockets ();
				ShootLasers ();
				yield return new WaitForSeconds (info.attack_rate);
			}
			once=false;
		}
	}
	 

	protected override IEnumerator StartAI () {

		yield return new WaitForSeconds (Random.Range (1.0f, 3.0f));

		troopid = info.troop_type;

		bool jump = true;
		while (AIActivated) {
			if (HasTarget()) {
				if (distanse > LimitDistanse) {
					// With LimitDistanse 10 and jump_dist 15, a distance of 22 leaves a gap of 12,
					// so the robot jumps; at 30 the gap is 20, so it runs.
					if ((distanse - LimitDistanse <= jump_dist)&jump) {
						
						robo.jump ();
						jump=false;
					
					} else {
						
						if (StartMovementTowardTarget (0)) {
							StartCoroutine (shootwhileRunning ());
						}
					}
				}   else {
					// The jump is re-armed only after the robot reaches range, so it jumps at most
					// once per approach.
					jump=true;
					troop.StopMovement();

					StartCoroutine (StartShooting (info.attack_rate));

					while (IsShooting) {
						yield return new WaitForSeconds (0.2f);
					}
					StopShooting ();
				}
			
			}else {
				StopShooting ();
				StopMovement ();
				FindTarget ();
			}
			yield return new WaitForSeconds (Random.Range (0.2f, 0.5f));
		}
	}

	protected override IEnumerator StartShooting (float firingDuration) {

		// Clearing isRuning stops shootwhileRunning after its current wait.
		isRuning=false;
		IsShooting = true;
		float time = 0;
		while (time < firingDuration) {
			if (HasTarget ()) {
				troop.StartFiring ();
				yield return new WaitForSeconds (info.attack_rate);
			} else {
				IsShooting = false;
				SetTarget (null);
				break;
			}
			time += info.attack_rate;
		}
		IsShooting = false;

		StopShooting ();
	}

	protected override void LookAtFunc () {
		if (GetTarget () && AIActivated) {
			base.LookAtFunc ();
			transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		}
	}

	#endregion Unity Methods



	#region Weapon Systems

	public void ShootRockets () {
		if (HasTarget()) {
			weaponSystem.FireRocket(GetTarget());
		}
	}

	public void ShootLasers () {
		if (HasTarget()) {
			weaponSystem.FireBullet(GetTarget());
		}
	}



	/// <summary>
	/// This overload and the next one pass i on to the weapon system unchanged.
	/// </summary>
	public void ShootRockets (int i) {
		if (HasTarget()) {
			weaponSystem.FireRocket(GetTarget(),i);
		}
	}
	
	public void ShootLasers (int i) {
		if (HasTarget()) {
			weaponSystem.FireBullet(GetTarget(),i);
		}
	}
	
	public void ThrowGrenade () {
		if (HasTarget()) {
			weaponSystem.ThrowGrenade(GetTarget().transform);
		}
	}
	#endregion Weapon Systems



	protected override bool StartMovementTowardTarget (float time) {

		isRuning=true;
		troop.StartMovement ();

		return true;


	}
	/// <summary>
	/// Does nothing when no target is set; otherwise the quake is placed at the target's transform.
	/// </summary>
	public void OnEarthQuake(){
		if (GetTarget ()) {
			weaponSystem.createEarthquake(GetTarget().transform);
		}
	}
	protected override void StopMovement () {
		base.StopMovement ();
	}

	public void StopCrouch ()
	{
		((SoldierController)troop).EnableCrouch (false);
	}


}
