/*
 * Drives a pooled projectile: it despawns after TimeOut seconds, faces targetTrans on even frames,
 * and damages tagged colliders that carry a HealthController. A ground hit snaps it to height zero
 * and spawns the hit effect, which queues a despawn one second later.
 */
using UnityEngine;

public class CannonProjectile : MonoBehaviour
{
    public Transform targetTrans;

    public Transform source;

    private AudioSource audioSource;

    public GameObject HitEffect;

    public BeamParam bp;

    public float damage = 10f;

    public float TimeOut = 5f;

    private bool Reflect;

    public string TargetTag = string.Empty;

    public void OnPlaySound(AudioClip clip)
	{
		
	}

    private void OnEnable()
    {
        // Runs on each activation from the pool, restarting the lifetime timer.
        Invoke("KillObject", TimeOut);
    }
	
	private void Update()
	{
		if (targetTrans && Time.frameCount % 2 == 0)
		{
			transform.LookAt(targetTrans.position);
		}
	}
	
	private void OnTriggerEnter(Collider target)
	{
		if (target.gameObject.CompareTag(TargetTag) && target.gameObject.GetComponent<HealthController>() != null)
		{
			target.gameObject.GetComponent<HealthController>().getHitWithDamage(damage);
			// Damage applies to any tagged collider with health; only troops also get the
			// reaction, effect and despawn.
			if (target.gameObject.GetComponent<TroopController>() != null)
			{
				target.gameObject.GetComponent<TroopController>().HitReaction();
				Impact(target);
				KillObject();
			}
		}
		else if (target.gameObject.CompareTag(GameConstants.TAGS.TAG_GROUND))
		{
			transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
			Impact(target);
		}
	}
	
	private void KillObject()
	{
		// Clears any pending despawn timers so none fires on the object after it is reused.
		CancelInvoke("KillObject");

        PoolingSystem.DestroyAPS(gameObject);
	}
	
	private void Impact(Collider target)
	{
		if (HitEffect)
		{
			// A copy is left in place, so the effect stays when the projectile is pooled and the
			// next impact has its own.
			Instantiate(HitEffect, HitEffect.transform.position, HitEffect.transform.rotation).SetActive(true);
			Invoke("KillObject", 1f);
		}
	}
}
