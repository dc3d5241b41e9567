using System;
using UnityEngine;

public class LightningBoltController : MonoBehaviour
{

	/// <summary>
	/// Only the first entry is fired; each shot is a fresh Instantiate, not pooled.
	/// </summary>
	public GameObject[] Arrows;

	public GameObject IgnoreCollision;

	// Use this for initialization
	void Start () {}
	public float firingAngle = 45.0f;
	public float gravity = 10.0f;
	
	public void ShootArrow(Vector3 target,String targetTag, float damage)
	{
		GameObject tmp = (GameObject)Instantiate(Arrows[0], this.transform.position, this.transform.localRotation);
		if(tmp)
		{
			// Assumes a Projectile exists somewhere in the arrow's children.
			Projectile projectileScript = tmp.GetComponentInChildren<Projectile>();
			projectileScript.setTargetTag(targetTag);

			ProjectileDamage bullet = (ProjectileDamage)tmp.GetComponent<ProjectileDamage>();
			if (bullet)
			{
				bullet.Projectile = tmp.transform;
				bullet.Target = target;
				bullet.TargetTag = targetTag;
				bullet.damage = damage;
				// Assumes a parent TroopController with a TargetPoint.
				bullet.source = GetComponentInParent<TroopController>().TargetPoint.transform;
				bullet.IsActivated = true;
				bullet.firingAngle =firingAngle;
				bullet.gravity =gravity;
				bullet.shoot();
			}
			MagicBallDamage bullet1 = (MagicBallDamage)tmp.GetComponent<MagicBallDamage>();
			if (bullet1)
			{
				bullet1.Projectile = tmp.transform;
				bullet1.Target = target;
				bullet1.TargetTag = targetTag;
				bullet1.damage = damage;
				bullet1.IsActivated = true;
				bullet1.firingAngle =firingAngle;
				bullet1.gravity =gravity;
				// shoot runs before source is assigned, so shoot itself sees the old source.
				bullet1.shoot();
				if (GetComponentInParent<TroopController>())
				{
					bullet1.source = GetComponentInParent<TroopController>().gameObject.transform;
				}
				GreatZeuslightingmaker temp = GetComponent<GreatZeuslightingmaker> ();
				if(temp)
				{
					temp.target = target;
					// The coroutine runs on this controller, so disabling it stops the effect.
					StartCoroutine(temp.Fire());
				}
			}



			// Keeps the arrow from hitting the assigned object.
			if( IgnoreCollision)
		  Physics.IgnoreCollision(tmp.GetComponent<Collider>(), IgnoreCollision.GetComponent<Collider>());
		}
	}
}
