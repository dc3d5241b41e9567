/*
 * Drives a robot troop's Animator, sounds and physics from the TroopController lifecycle: the
 * overrides for movement, firing, hits and death call the base first and then set animator flags.
 * Public On-prefixed methods take per-shot or per-throw calls and forward them to the matching AI
 * controller component on the same object, most after playing an attack sound. On death the unit
 * is frozen, loses its collider and AI, is painted with DamageMaterial, and is returned to the
 * pool four seconds later.
 */
using System;
using UnityEngine;

public class RoboController : TroopController
{
    public Animator animator;
    public bool IsThrower;
    public ThrowObject throwEffect;
    public GameObject Model;
    public GameObject Pieces;
    public Renderer ShadowRenderer;
    public int Type;
    /// <summary>
    /// On death this replaces the material of every active child renderer except the shadow; if
    /// unassigned, materials stay as they are.
    /// </summary>
    public Material DamageMaterial;
    /// <summary>
    /// First ModelStateEffects under this object, looked up on each enable; may be null.
    /// </summary>
    ModelStateEffects effect;

    void OnEnable()
    {
        base.OnEnable();
        if (animator)
        {
            // Runs on every enable, so a reused pooled unit gets its Type pushed to the animator
            // again.
            animator.SetInteger("Type", Type);
        }
        effect = GetComponentInChildren<ModelStateEffects>();
    }

    public override void SetTroopInfo(TroopInfo info)
    {
        base.SetTroopInfo(info);
        // The shadow is shown and tinted again each time the info is set, so a reused pooled unit
        // can change side.
        SetShadowColor(info.is_player);

        throwEffect = GetComponentInChildren<ThrowObject>();

        // Only troop types 2 and 4 set IsThrower; other types leave its current value untouched.
        if (info.troop_type == 2 || info.troop_type == 4)
        {
            IsThrower = true;
        }
    }

    void SetShadowColor(bool isPlayer)
    {
        if (ShadowRenderer)
        {
            ShadowRenderer.gameObject.SetActive(true);
            if (isPlayer)
            {
                Color c = Color.green;
                c.a = 0.2f;
                ShadowRenderer.material.color = c;
            }
            else
            {
                Color c = Color.red;
                c.a = 0.2f;
                ShadowRenderer.material.color = c;
            }
        }
    }

    public override void StartMovement()
    {
        base.StartMovement();
        SetWalkingAnimation();
    }

    public override void StopMovement()
    {
        base.StopMovement();

        animator.SetBool("Run", false);

    }

    public override void PlayWinCelebration()
    {
        animator.SetBool("Attack", false);
        animator.SetBool("Run", false);

        animator.SetBool("Dance", true);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;

    }

    public override void StartFiring()
    {
        base.StartFiring();
        StartFiringAnimation();
    }

    public override void StopFiring()
    {
        base.StopFiring();
        StopFiringAnimation();
    }

    public void OnEarthQuakeAnim()
    {
        CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Attack, t_sound);
        GetComponent<MaleeAIController>().OnEarthQuake();
    }

    public override void Idle()
    {
        base.Idle();
        SetIdleAnimation();
    }

    public override void OnDead()
    {
        base.OnDead();
        SetDeathAnimation();
        CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Death, t_sound);
        EnableAutoMovement(false);
        GetComponent<Collider>().enabled = false;
        // Replaces all earlier constraints with only FreezePositionY, which also clears the full
        // freeze set by PlayWinCelebration.
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
        GetComponent<TroopAIController>().DisableAI();
        // Invoked by name, so renaming DestroySoldier silently stops the unit from ever returning
        // to the pool.
        Invoke("DestroySoldier", 4.0f);

        if (ShadowRenderer)
        {
            ShadowRenderer.gameObject.SetActive(false);

        }

        // GetComponentsInChildren skips inactive objects, so hiding the effect keeps its renderers
        // out of the material swap; it is switched back on right after.
        if(effect)
        {
            effect.gameObject.SetActive(false);
        }
        BlackOnDeath();
        if (effect)
        {
            effect.gameObject.SetActive(true);
        }

    }

    void BlackOnDeath()
    {
        // Assigning .material gives each renderer its own instance; TroopController.OnEnable
        // puts the live materials back when a pooled unit is reused.
        Renderer[] r = GetComponentsInChildren<Renderer>();
        if (r != null && r.Length > 0)
        {
            foreach (var item in r)
            {
                if (DamageMaterial && item != ShadowRenderer)
                {
                    item.material = DamageMaterial;
                }
            }
        }
    }

    void DestroySoldier()
    {
        PoolingSystem.DestroyAPS(gameObject);
    }

    void SetRunningAnimation()
    {
        animator.SetFloat("Speed_f", 1.0f);
    }

    void SetWalkingAnimation()
    {
        animator.SetBool("Run", true);
    }

    void EnableAutoMovement(bool enable)
    {
    }

    void PlayAttackSound()
    {
        if (info.category_type != GameConstants.TroopCategoryType.Category2)
        {
            CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Attack, t_sound);
        }

    }

    void StartFiringAnimation()
    {
        animator.SetBool("Run", false);
        PlayAttackSound();
        animator.SetBool("Attack", true);

    }

    void StopFiringAnimation()
    {
        animator.SetBool("Attack", false);
    }

    void SetIdleAnimation()
    {
    }

    void StartFiringAnimationOnCopter(float head, float body)
    {
        animator.SetBool("Shoot_b", true);
        animator.SetFloat("Head_Vertical_f", head);
        animator.SetFloat("Body_Vertical_f", body);
    }

    void SetDeathAnimation()
    {
        animator.SetBool("Death", true);
    }

   

    public void OnThrowGrenade()
    {
        GetComponent<SoldierAIController>().ThrowGrenade();
    }

    public void OnShootArrow()
    {
        CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Attack, t_sound);
        GetComponent<ArcherAIController>().ShootArrow();
    }

    public void ShootProjectile(int i)
    {
        OnShootLasers(i);
        OnShootRockets(i);
    }

    public void OnShootRockets()
    {
        PlayAttackSound();
        GetComponent<RoboAIController>().ShootRockets();
    }

    public void OnShootLasers()
    {
        PlayAttackSound();
        GetComponent<RoboAIController>().ShootLasers();
    }

    public void OnShootRockets(int i)
    {
        PlayAttackSound();
        GetComponent<RoboAIController>().ShootRockets(i);
    }

    public void OnShootLasers(int i)
    {
        PlayAttackSound();
        GetComponent<RoboAIController>().ShootLasers(i);
    }

    public void StartRandomActionAnim()
    {
    }

    public void StopRandomActionAnim()
    {
        animator.SetInteger("Animation_int", 0);

    }

    public override void HitReaction()
    {
        base.HitReaction();

        if (!health.IsDead)
            CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.HitImpact, t_sound);

        animator.SetBool("HitImpact", true);
    }

    public void EnableCrouch(bool enable)
    {
        animator.SetBool("Crouch_b", enable);
    }

    public void PlayDanseAnim()
    {
        animator.SetFloat ("Speed_f", 0);
        animator.SetBool("Shoot_b", false);
        animator.SetInteger("WeaponType_int",0);
        animator.SetInteger("Animation_int", 23);
    }

    public void SetDeathAnimationForRocket()
    {
        if (UnityEngine.Random.value < 0.5f) return;

        if (throwEffect)
        {
            throwEffect.enabled = true;

            if (clips != null && clips.Length > 1)
            {
                t_sound.PlayOneShot(clips[1]);
            }
        }
    }

    public void SetHitAnimationForRocket()
    {
    }

    public void setFlyingBackAnimation()
    {
        animator.SetBool("FlyingBack", true);

        CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.HitImpact, t_sound);

    }

    void FallBackTranslate()
    {
        ProjectileMotion pm = GetComponent<ProjectileMotion>();
        if (pm)
        {

            Vector3 tp = transform.position;
            tp.z -= UnityEngine.Random.Range(7.0f, 10.0f);
            pm.Target = tp;
            pm.Animate();

        }
    }

    public void jump()
    {
        animator.SetBool("Jump", true);
    }

    void JumpTranslate()
    {
        ProjectileMotion pm = GetComponent<ProjectileMotion>();
        if (pm != null)
        {
            Vector3 tp = transform.position;
            tp.z += 10.0f;
            pm.Target = tp;
            pm.Animate();

        }
    }

}
