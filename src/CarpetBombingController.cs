/*
 * Drops a timed salvo of bombs on a target. ReleaseBomb starts a coroutine that spawns one copy of
 * Bomb[0] every 0.2 seconds at this object's position. For example, amount 3 gives bombs at 0, 0.2
 * and 0.4 seconds. Each bomb is aimed at the target's position at the moment it spawns, and it is
 * tagged with the tag of the target's parent.
 */
using UnityEngine;
using System.Collections;

public class CarpetBombingController : MonoBehaviour {

    public GameObject[] Bomb;
    public int amount = 3;
    public GameObject IgnoreCollision;
    void Start () {
	
	}
    public void ReleaseBomb(Transform target, float damage)
    {
		// The coroutine takes amount by value, so changing the field later does not alter a salvo
		// already running.
		StartCoroutine (StartBombing (target, damage, amount));
	}

    private IEnumerator  StartBombing(Transform target, float damage, int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            GameObject bomb = Instantiate(Bomb[0], transform.position, transform.localRotation);
            if (bomb)
            {
                Projectile projectile = bomb.GetComponentInChildren<Projectile>();
                projectile.setTargetTag(target.parent.tag);
                ProjectileDamage projectileDamage = bomb.GetComponent<ProjectileDamage>();
                if (projectileDamage)
                {
                    projectileDamage.Projectile = bomb.transform;
                    projectileDamage.Target = target.position;
                    projectileDamage.TargetTag = target.parent.tag;
                    projectileDamage.damage = damage;
                    // The damage source is the TargetPoint of the nearest TroopController above
                    // this object.
                    projectileDamage.source = GetComponentInParent<TroopController>().TargetPoint.transform;
                    projectileDamage.IsActivated = true;
                }
            }
            if (IgnoreCollision)
            {
                Physics.IgnoreCollision(bomb.GetComponent<Collider>(), IgnoreCollision.GetComponent<Collider>());
            }
            yield return new WaitForSeconds(0.2f);
        }
    }
}
