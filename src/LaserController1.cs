/*
 * Fires pooled physics bullets from this object toward a target point, with speed and trail look
 * chosen by bullet type. OnEnable loads the settings for bullet_type through SetValues. FireBullet
 * then resets, aims and pushes a pooled bullet, hands it the target tag, damage and owning troop,
 * and stops it colliding with that troop.
 */
using System;
using UnityEngine;

public class LaserController1 : MonoBehaviour
{

    public ConstantForce[] BulletPrefab;
    private GameObject IgnoreCollision;
    private float FireAccuracy=90;
    /// <summary>
    /// SetValues overwrites this in every branch when the component is enabled, so 400 applies only
    /// before that.
    /// </summary>
    private float Speed = 400; //MOVE SPEED
    private float trailtime = 0.10f;
    private float trailStartWidth = .3f;
    private float trailEndWidth = .1f;
	public GameConstants.BULLETS_TYPE bullet_type;
    public TroopSpawner obj_TroopSpawner;


    // Use this for initialization
    void OnEnable()
	{
		SetValues(bullet_type);
    }

    void Start()
    {
        obj_TroopSpawner = FindObjectOfType<TroopSpawner>();
    }

    public void FireBullet(Vector3 target, float damage, float accuracy, string targetTag)
    {

		// The pool key is always the first prefab's name, and the spawned object needs
		// ConstantForce, Rigidbody and Collider components for the lines below.
		ConstantForce bulletForce = PoolingSystem.Instance.InstantiateAPS(BulletPrefab[0].name, this.transform.position, this.transform.rotation).GetComponent<ConstantForce>();

        // Pooled objects are reused, so motion left over from a previous flight is cleared before
        // the relaunch.
        bulletForce.GetComponent<Rigidbody>().velocity = Vector3.zero;
        bulletForce.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;


        // relativeForce pushes along the bullet's own forward axis on every physics step, for
        // example 300 units for Bullet_1. This comes on top of the one-off AddForce below.
        bulletForce.relativeForce = new Vector3(0, 0, Speed);
        bulletForce.transform.LookAt(target);
        // Runs after LookAt, so transform.forward already points at the target.
        bulletForce.GetComponent<Rigidbody>().AddForce(bulletForce.transform.forward * Speed);

        Bullet bullet = bulletForce.GetComponent<Bullet>();

        if (bullet)
        {
            bullet.TargetTag = targetTag;
            bullet.damage = damage;
            // When no TroopController is on this object or a parent, source is left as it was.
            if (GetComponentInParent<TroopController>())
            {
                bullet.source = GetComponentInParent<TroopController>().gameObject.transform;
            }
        }
        if (bullet)
        {
            SetTrail(bullet);
        }
        try
        {
            if (GetComponent<TroopController>() && GetComponentInParent<TroopController>().gameObject.GetComponent<Collider>())
                GetComponentInParent<TroopController>().gameObject.GetComponent<Collider>().enabled = false;
            // Keeps the bullet from colliding with the troop that fired it.
            Physics.IgnoreCollision(bulletForce.GetComponent<Collider>(), GetComponentInParent<TroopController>().gameObject.GetComponent<Collider>());

        }
        catch (Exception) { }
    }

    void SetTrail(Bullet bullet)
    {
        bullet.GetComponent<TrailRenderer>().time = trailtime;
        bullet.GetComponent<TrailRenderer>().startWidth = trailStartWidth;
        bullet.GetComponent<TrailRenderer>().endWidth = trailEndWidth;

    }

    /// <summary>
    /// Every branch sets all four fields. Any type outside Bullet_1 to Bullet_6 gets speed 600 and
    /// a 0.1 s trail narrowing from 0.3 to 0.2.
    /// </summary>
    public void SetValues(GameConstants.BULLETS_TYPE type)
    {
        if (type == GameConstants.BULLETS_TYPE.Bullet_1)
        {
            Speed = 300;
            trailtime = 0.12f;
            trailStartWidth = .3f;
            trailEndWidth = .3f;
        }
        else if (type == GameConstants.BULLETS_TYPE.Bullet_2)
        {
            Speed = 400;
            trailtime = 0.13f;
            trailStartWidth = .4f;
            trailEndWidth = .2f;
        }
        else if (type == GameConstants.BULLETS_TYPE.Bullet_3)
        {
            Speed = 450;
            trailtime = 0.14f;
            trailStartWidth = .5f;
            trailEndWidth = .3f;
        }
        else if (type == GameConstants.BULLETS_TYPE.Bullet_4)
        {
            Speed = 500;
            trailtime = 0.15f;
            trailStartWidth = .6f;
            trailEndWidth = .4f;
        }
        else if (type == GameConstants.BULLETS_TYPE.Bullet_5)
        {
            Speed = 525;
            trailtime = 0.2f;
            trailStartWidth = 1.3f;
            trailEndWidth = .5f;
        }
        else if (type == GameConstants.BULLETS_TYPE.Bullet_6)
        {
            Speed = 550;
            trailtime = 0.12f;
            trailStartWidth = .8f;
            trailEndWidth = .2f;
        }
        else
        {
            Speed = 600;
            trailtime = 0.1f;
            trailStartWidth = .3f;
            trailEndWidth = .2f;
        }
    }



}
