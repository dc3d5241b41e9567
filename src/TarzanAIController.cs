/*
 * Runs a melee special troop's AI. It walks toward a target beyond LimitDistanse, and once within
 * that distance it attacks in bursts lasting one attack_rate. Each strike swings the sword through
 * the weapon system and plays one of three moves on the SpecialController, picked by a random
 * roll. NotAttacking is called after the wait. The loop polls IsShooting, which StartShooting sets
 * and clears.
 */
using UnityEngine;
using System.Collections;


public class TarzanAIController : TroopAIController, MaleeAIController, SoldierAIController {


	public bool TestMode = false;

	private int troopid;

	SpecialController special;



	#region Unity Methods

	private void Start () {
		
		base.Start ();

		// special and troop refer to the same component; special is kept for the extra firing
		// moves.
		special = GetComponent<SpecialController> ();

		troop = GetComponent<SpecialController> ();

		info = troop.info;

		troop.Idle ();

		if (TestMode) {
			EnableAI();
		}  


	}


	protected override IEnumerator StartAI () {

		yield return new WaitForSeconds (Random.Range (1.0f, 3.0f));

		troopid = info.troop_type;

		while (AIActivated) {
			if (HasTarget()) {
				if (distanse > LimitDistanse) {
					
					// While walking, the troop does not attack, and the loop checks again after a
					// short random pause.
					if (StartMovementTowardTarget (0)) {
					}
				}   else {
					
					// A duration of one attack_rate gives exactly one strike per pass.
					StartCoroutine (StartShooting (1*info.attack_rate));
					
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

		IsShooting = true;
		float time = 0;
		while (time < firingDuration) {
			if (HasTarget ()) {
				weaponSystem.SwingSword(GetTarget ());
				
				// The three ranges split every value, so each swing plays exactly one move: for
				// example, 0.2 plays StartFiring1, 0.5 plays StartFiring, and 0.8 plays
				// StartFiringSpecial.
				float type = Random.value;

				if(type > 0.33 && type < 0.66)
					special.StartFiring ();
				if(type <= 0.33)
					special.StartFiring1 ();
				if(type >= 0.66)
					special.StartFiringSpecial (); 

				yield return new WaitForSeconds (info.attack_rate);
				// The attack flag is cleared only after the full attack_rate wait, so it spans the
				// swing.
				weaponSystem.NotAttacking();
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
			// Only the yaw is kept, so the troop faces the target while staying upright.
			transform.rotation = Quaternion.Euler (new Vector3 (0, transform.rotation.eulerAngles.y, 0));
		}
	}


	#endregion Unity Methods



	#region Weapon Systems

	public void ThrowGrenade () {
		if (HasTarget()) {
			weaponSystem.ThrowGrenade(GetTarget().transform);
		}
	}
	
	#endregion Weapon Systems



	protected override bool StartMovementTowardTarget (float time) {
		
		troop.StartMovement ();
		
		return true;
		
	}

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
