/*
 * Spawns a new instance of the first Arrows prefab at this object and aims it at a target point.
 * ShootArrow passes the target tag to a Projectile in the instance's children. It then configures
 * and launches a ProjectileDamage arc, a MagicBallDamage arc, or both, with the shared firingAngle
 * and gravity. A magic ball also triggers any GreatZeuslightingmaker effect on this object.
 * Collision with IgnoreCollision is turned off when it is assigned.
 */
using System;
using UnityEngine;

public class LightningBoltController : MonoBehaviour
{

	public GameObject[] Arrows;

	public GameObject IgnoreCollision;

	// Use this for initialization
	void Start () {}
	public float firingAngle = 45.0f;
	public float gravity = 10.0f;
	
	public void ShootArrow(Vector3 target,String targetTag, float damage)
	{
		GameObject arrow = Instantiate(Arrows[0], this.transform.position, this.transform.localRotation);
		if(arrow)
		{
			Projectile projectileScript = arrow.GetComponentInChildren<Projectile>();
			projectileScript.setTargetTag(targetTag);

			ProjectileDamage bullet = arrow.GetComponent<ProjectileDamage>();
			if (bullet)
			{
				bullet.Projectile = arrow.transform;
				bullet.Target = target;
				bullet.TargetTag = targetTag;
				bullet.damage = damage;
				// This path needs a TroopController with a TargetPoint on this object or a parent.
				bullet.source = GetComponentInParent<TroopController>().TargetPoint.transform;
				bullet.IsActivated = true;
				bullet.firingAngle =firingAngle;
				bullet.gravity =gravity;
				bullet.shoot();
			}
			MagicBallDamage magicBall = arrow.GetComponent<MagicBallDamage>();
			if (magicBall)
			{
				magicBall.Projectile = arrow.transform;
				magicBall.Target = target;
				magicBall.TargetTag = targetTag;
				magicBall.damage = damage;
				magicBall.IsActivated = true;
				magicBall.firingAngle =firingAngle;
				magicBall.gravity =gravity;
				magicBall.shoot();
				if (GetComponentInParent<TroopController>())
				{
					magicBall.source = GetComponentInParent<TroopController>().gameObject.transform;
				}
				GreatZeuslightingmaker lightning = GetComponent<GreatZeuslightingmaker> ();
				if(lightning)
				{
					lightning.target = target;
					// The coroutine runs on this controller, so disabling or destroying this
					// object stops it.
					StartCoroutine(lightning.Fire());
				}
			}



			if( IgnoreCollision)
		  Physics.IgnoreCollision(arrow.GetComponent<Collider>(), IgnoreCollision.GetComponent<Collider>());
		}
	}
}
