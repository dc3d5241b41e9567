/*
 * Launches a rocket from this object's position toward a world point and gives it a damage value,
 * a target tag and its launcher. A ROCKET_TYPE passed to SetValues changes only the launch force
 * that later FireRocket calls use.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BaseCannonController : MonoBehaviour
{
	public GameObject[] Rocket;

	/// <summary>
	/// Launch force used until SetValues runs and replaces it with a value from 6000 to 10000.
	/// </summary>
	private float Speed = 4500f;

	private float FireAccuracy = 90f;

	public GameConstants.ROCKET_TYPE rocket_type;

	private void OnEnable()
	{
	}

	public void FireRocket(Vector3 target, string targetTag, float damage, float accuracy)
	{
		GameObject shot = Instantiate(Rocket[0], transform.position, transform.localRotation);
		shot.transform.LookAt(target);
		// The push is applied once, along the facing that LookAt just set, so the rocket flies
		// straight at the target point.
		shot.GetComponent<Rigidbody>().AddForce(shot.transform.forward * Speed);
		Rocket rocket = shot.GetComponent<Rocket>();
		rocket.damage = damage;
		rocket.TargetTag = targetTag;
		if (GetComponentInParent<TroopController>())
		{
			rocket.source = GetComponentInParent<TroopController>().gameObject.transform;
		}
		// Collisions between the shot and the parent troop's or ship's collider are turned off, so
		// the rocket cannot hit its own launcher when it spawns inside it.
		if (GetComponentInParent<TroopController>())
		{
			Physics.IgnoreCollision(shot.GetComponent<Collider>(), GetComponentInParent<TroopController>().gameObject.GetComponent<Collider>());
		}
		if (GetComponentInParent<ShipController>())
		{
			Physics.IgnoreCollision(shot.GetComponent<Collider>(), GetComponentInParent<ShipController>().gameObject.GetComponent<Collider>());
		}
	}

	/// <summary>
	/// Maps each rocket type to a launch force. For example, Rocket_3 gives 7000, and Rocket_6 or
	/// any other value gives 10000.
	/// </summary>
	public void SetValues(GameConstants.ROCKET_TYPE type)
	{
		if (type == GameConstants.ROCKET_TYPE.Rocket_1)
		{
			Speed = 6000f;
		}
		else if (type == GameConstants.ROCKET_TYPE.Rocket_2)
		{
			Speed = 6500f;
		}
		else if (type == GameConstants.ROCKET_TYPE.Rocket_3)
		{
			Speed = 7000f;
		}
		else if (type == GameConstants.ROCKET_TYPE.Rocket_4)
		{
			Speed = 8000f;
		}
		else if (type == GameConstants.ROCKET_TYPE.Rocket_5)
		{
			Speed = 9000f;
		}
		else if (type == GameConstants.ROCKET_TYPE.Rocket_6)
		{
			Speed = 10000f;
		}
		else
		{
			Speed = 10000f;
		}
	}
}
