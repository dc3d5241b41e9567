/*
 * Adds commando-specific behaviour to the base troop controller: animator flags, a team-coloured
 * shadow, sounds and death handling. The movement and firing overrides call the base first and
 * then set the Walk or Fire animator bools. CommandoAIController on the same object drives these
 * methods, while ShootingBullet and ThrowingGrenade call back into it so the shot is resolved
 * there. On death the body switches to DamageMaterial, the AI is disabled, and after four seconds
 * the object goes to PoolingSystem.
 */
using UnityEngine;

public class CommandoController : TroopController
{
    public Animator animator;
    public bool IsThrower;
    public ThrowObject throwEffect;
    //Just for reference for enabling disabling animation
    public GameObject Model, Pieces;
    public Renderer ShadowRenderer;
    public int Type;
    public Material DamageMaterial;
    private ModelStateEffects effect;
    void OnEnable()
    {
        base.OnEnable();
        // The cached effect is refreshed every time the object is enabled.
        effect = GetComponentInChildren<ModelStateEffects>();
    }

    public override void SetTroopInfo(TroopInfo info)
    {
        base.SetTroopInfo(info);
        SetShadowColor(info.is_player);
        throwEffect = GetComponentInChildren<ThrowObject>();

        // Troop types 2 and 4 are marked as throwers; this method only ever sets the flag to true.
        if (info.troop_type == 2 || info.troop_type == 4)
        {
            IsThrower = true;
        }
    }

    /// <summary>
    /// Player troops get a green shadow and enemies a red one, both at 0.2 alpha. Reading
    /// Renderer.material gives this renderer its own material instance.
    /// </summary>
    private void SetShadowColor(bool isPlayer)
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

    public void setDeathAnimation()
    {
        animator.SetBool("Death", true);
        // troop_type - 1 is passed as the sound index, so troop type 1 maps to 0.
        CommonMethods.getSoundManager().playSound(info.category_type, (info.troop_type - 1), GameConstants.TroopSoundType.Death, t_sound);


    }

    void FallBackTranslate()
    {
        ProjectileMotion projectileMotion = GetComponent<ProjectileMotion>();
        if (projectileMotion)
        {
            Vector3 dir = transform.position;
            // Because 10f makes this the float overload, the landing point is 7 to 10 units back
            // along world z.
            dir.z -= UnityEngine.Random.Range(7, 10f);
            projectileMotion.Target = dir;
            projectileMotion.Animate();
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
        animator.SetBool("Walk",false);
    }

    public override void PlayWinCelebration()
    {
        // FreezeAll stops every physics motion and rotation while celebrating.
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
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
        CommonMethods.getSoundManager().playSound(info.category_type, (info.troop_type - 1), GameConstants.TroopSoundType.Attack, t_sound);
        // Resolves to CommandoAIController through the MaleeAIController interface it implements.
        this.GetComponent<MaleeAIController>().OnEarthQuake();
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
        CommonMethods.getSoundManager().playSound(info.category_type, (info.troop_type - 1), GameConstants.TroopSoundType.Death, t_sound);
        EnableAutoMovement(false);
        // Disabling the collider and freezing Y keeps the body from being hit again or dropping
        // through the ground. FreezePositionY replaces any earlier constraints.
        GetComponent<Collider>().enabled = false;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
        GetComponent<TroopAIController>().DisableAI();
        // DestroySoldier is looked up by name after four seconds.
        Invoke("DestroySoldier", 4);

        if (ShadowRenderer)
            ShadowRenderer.gameObject.SetActive(false);
        // The effect object is hidden while BlackOnDeath runs. GetComponentsInChildren skips
        // inactive objects by default, so the effect keeps its own materials, and it is shown
        // again afterwards.
        if (effect)
            effect.gameObject.SetActive(false);

        BlackOnDeath();

        if (effect)
            effect.gameObject.SetActive(true);

    }
    void BlackOnDeath()
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        if (renderers != null && renderers.Length > 0)
        {
            foreach (Renderer renderer in renderers)
            {
                // The shadow is never darkened, and nothing changes when DamageMaterial is
                // unassigned.
                if (DamageMaterial && renderer != ShadowRenderer)
                {
                    renderer.material = DamageMaterial;
                }
            }
        }
    }

    private void DestroySoldier()
    {
        // The object is handed to PoolingSystem.DestroyAPS instead of Unity's Destroy.
        PoolingSystem.DestroyAPS(this.gameObject);
    }

    /***********************************************************
	 * ANIMATION
	 */

    private void SetRunningAnimation()
    {
        animator.SetBool("Run", true);
    }

    private void SetWalkingAnimation()
    {
        animator.SetBool("Walk", true);
    }


    private void EnableAutoMovement(bool enable)
    {

    }

    private void PlayAttackSound()
    {
        // Category2 troops play no attack sound on this path.
        if (info.category_type != GameConstants.TroopCategoryType.Category2)
        {
            CommonMethods.getSoundManager().playSound(info.category_type, (info.troop_type - 1), GameConstants.TroopSoundType.Attack, t_sound);
        }
    }

    private void StartFiringAnimation()
    {
        // Walk is cleared so the Fire state is not overridden by walking.
        animator.SetBool("Walk", false);
        animator.SetBool("Fire", true);
    }

    private void StopFiringAnimation()
    {
        animator.SetBool("Fire", false);
        animator.SetBool("Walk", false);
        // Grenade is cleared as well, which ends a throw started by OnThrowGrenade.
        animator.SetBool("Grenade", false);
       
    }


    private void SetIdleAnimation()
    {


    }

    private void SetDeathAnimation()
    {

        animator.SetBool("Death", true);
    }

    public void OnThrowGrenade()
    {
        animator.SetBool("Grenade", true);
    }

    public void ThrowingGrenade()
    {
        this.GetComponent<CommandoAIController>().ThrowGrenade();
    }

    public void OnShootArrow()
    {

        CommonMethods.getSoundManager().playSound(info.category_type, (info.troop_type - 1), GameConstants.TroopSoundType.Attack, t_sound);
        // Requires an ArcherAIController on the same object.
        this.GetComponent<ArcherAIController>().ShootArrow();
    }

    public void OnShootGun()
    {
        animator.SetBool("Fire", true);
    }

    public void ShootingBullet()
    {
        // The bullet is resolved in the AI controller first, then the attack sound plays.
        this.GetComponent<CommandoAIController>().ShootBullet();
        PlayAttackSound();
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
    }

    public void EnableCrouch(bool enable)
    {
        animator.SetBool("Crouch_b", enable);
    }

    /// <summary>
    /// Plays the danse anim.
    /// </summary>
    public void PlayDanseAnim()
    {
        // Speed, shooting and weapon type are reset before the animation index is chosen.
        animator.SetFloat("Speed_f", 0f);
        animator.SetBool("Shoot_b", false);
        animator.SetInteger("WeaponType_int", 0);
        animator.SetInteger("Animation_int", 23);
    }
    public void SetDeathAnimationForRocket()
    {
        // Half of all calls return here with no effect.
        if (UnityEngine.Random.value < 0.5f)
        {
            return;
        }
        if (throwEffect)
        {
            throwEffect.enabled = true;
            // The sound plays only when clips holds at least two entries; index 1 is used.
            if (clips != null && clips.Length > 1)
            {
                t_sound.PlayOneShot(clips[1]);
            }
        }
    }

    public void SetHitAnimationForRocket()
    {
    }

}
