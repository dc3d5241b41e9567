/*
 * Drives a pooled bear troop's animation, sound and death, layered over the base troop behaviour.
 * Movement, firing and idle overrides call the base first, then set Animator flags on the main
 * animator and, when assigned, on a second animator (animator1) kept in step. Walk, attack and
 * death sounds share one AudioSource, t_sound, whose loop flag each state sets before playing or
 * stopping. On death the troop hands the same fate to its child soldiers, disables its collider
 * and AI, and returns to the pool five seconds later.
 */
using System;

using UnityEngine;
using Random = UnityEngine.Random;



public class BearController : TroopController {

    public float speed  ;

    public Material blackMat; 
    public Renderer ShadowRenderer;

    Animator animator;

    public int Type;

    public SoldierController[] Child;

    public Animator animator1;
   

   

    /// <summary>
    /// Runs on each enable, so the Type animator parameter is reapplied whenever the object comes
    /// back into use.
    /// </summary>
    void OnEnable() {
        base.OnEnable();
        animator = GetComponent<Animator>();
        animator.SetInteger("Type", Type);
    }
   public float HeavyMovementSpeed =1;
    /// <summary>
    /// Children get the info before the base class does, and the shadow colour comes last from
    /// info.is_player.
    /// </summary>
    public override void SetTroopInfo(TroopInfo info) {
        Child = GetComponentsInChildren<SoldierController>();
        if(Child!=null && Child.Length > 0 ) {
            foreach (SoldierController c in Child) {
                if(c) {
                    c.SetTroopInfo(info);
                }
            }
        }
        base.SetTroopInfo(info);
        

        SetShadowColor(info.is_player);
    }

    /// <summary>
    /// Alpha 0.2 makes the shadow translucent: green for the player's troops, red for everyone
    /// else's.
    /// </summary>
    void SetShadowColor(bool isPlayer) {
        if(ShadowRenderer) { 
            ShadowRenderer.gameObject.SetActive(true);
            if(isPlayer) {
               Color c = Color.green;
               c.a = 0.2f;
               ShadowRenderer.material.color = c;
            }else {
               Color c = Color.red;
               c.a = 0.2f;
               ShadowRenderer.material.color = c;
            }
        }
    }

    public override void PlayWinCelebration()
    {
        t_sound.Stop();
        if (animator1) {
        }
    }

    void DestroyChild() {
        SoldierController[] c = GetComponentsInChildren<SoldierController>();
        if(c!=null && c.Length >   0  ) {
            foreach (SoldierController child in c) {
                child.OnDead();
            }
        }
    }
   

    public override void StartMovement() {
        base.StartMovement();
        SetWalkingAnimation();
    }

    /// <summary>
    /// Turning looping off lets the current walk clip finish instead of repeating, without cutting
    /// it off.
    /// </summary>
    public override void StopMovement()
    {
        t_sound.loop = false;
        base.StopMovement();
        if (animator1)
        {
            animator1.SetBool("Run", false);
        }
        animator.SetBool("Run", false);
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
    public void attackSound() {

        
    }
    public void OnAlexAttack() {
    }
    public override void Idle()
    {
        base.Idle();
        SetIdleAnimation();
    }

    /// <summary>
    /// The catch still schedules removal, so the object returns to the pool even if a step of the
    /// death sequence throws.
    /// </summary>
    public override void OnDead() {
        try
        {
            base.OnDead();
            if (ShadowRenderer) {
                ShadowRenderer.gameObject.SetActive(false);
            }
            DestroyChild();

            t_sound.loop = false;
            // Sound lookup is shifted down by one, so troop_type 1 uses index 0.
            CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Death, t_sound);

            animator.SetBool("Run", false);
            animator.SetBool("Death", true);
            if (animator1)
            {
                // Detaching the second model means later moves of this object no longer carry it
                // along.
                animator1.transform.parent = null;
                animator1.SetBool("Run", false);
                animator1.SetBool("Death", true);
            }
            else
            {
                // iTween rotation amounts are fractions of a full turn, so 0.25 tips the body 90
                // degrees on x over 2 seconds while it rises to local height 2.
                iTween.RotateBy(gameObject, iTween.Hash("x", .25f, "time", 2f, "looptype", iTween.LoopType.none));
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, 2f, transform.localPosition.z), "islocal", true, "time", 2f));
            }

            GetComponent<Collider>().enabled = false;
            GetComponent<TroopAIController>().DisableAI();
            // The five-second delay leaves time for the death animation before pooling.
            Invoke("delayDestroy", 5f);

            Renderer[] r = GetComponentsInChildren<Renderer>();
            if (r != null && r.Length > 0)
            {
                foreach (Renderer re in r)
                {
                    // Dead bodies turn black only when blackMat is assigned; otherwise renderers
                    // keep their materials.
                    if (blackMat)
                    {
                        re.material = blackMat;
                    }
                }
            }
        }
        catch (System.Exception)
        {
            Invoke("delayDestroy", 5f);
        }
    }

    void delayDestroy() {     
        PoolingSystem.DestroyAPS(gameObject);
    }

    void EneablePiecesBlast()
    {
    }

    void SetWalkingAnimation() {
        // The Run check stops repeated calls from restarting the looping walk sound.
        if (!animator.GetBool("Run"))
        {
            animator.SetBool("Run", true);
            t_sound.loop = true ;
            CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1, GameConstants.TroopSoundType.Walk, t_sound);
            if (animator1)
            {
                animator1.SetBool("Run", true);
            }
        }
    }

    void EnableAutoMovement(bool enable) {
    }

    void StartFiringAnimation() {
        t_sound.loop = false;
        animator.SetBool("Run", false);
        animator.SetBool("Attack", true);
        if (animator1)
        {
            // The attack sound plays on the second model's own AudioSource, so it only happens
            // when animator1 exists.
            CommonMethods.getSoundManager().playSound(info.category_type, info.troop_type - 1,
            GameConstants.TroopSoundType.Attack, animator1.gameObject.GetComponent<AudioSource>());
        }
    }
   
    void AttackDelay()
	{
        animator1.SetBool("Attack", true);		
	}
    void StopFiringAnimation() {
    }

    void SetIdleAnimation() {
       
    }

}
