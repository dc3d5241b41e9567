/*
 * Drives a commando's combat loop. After a random one-to-three-second delay, StartAI keeps
 * checking for a target, walks toward it when it is farther than LimitDistanse, and then runs
 * StartShooting, polling IsShooting every 0.2 seconds until the burst ends. StartShooting only
 * sets the animator's Fire flag through CommandoController. The bullet itself is fired when
 * CommandoController.ShootingBullet calls back into ShootBullet here. Start must run first so that
 * troop, Commando and info refer to the CommandoController on the same object.
 */
using UnityEngine;
using System.Collections;

public class CommandoAIController : TroopAIController, MaleeAIController, SoldierAIController
{
    public bool TestMode;
    private int troopid;
    private CommandoController Commando;

    //Commando ball
    public GameObject GrenadeBall;
    //for grenade
    public int DistanceToThrowGrenade;

    void Start()
    {
        base.Start();
        // troop and Commando hold the same component, and info is read from it at this point.
        troop = this.GetComponent<CommandoController>();
        Commando = this.GetComponent<CommandoController>();
        info = troop.info;
        troop.Idle();
        // With TestMode on, the AI starts at once instead of waiting for an outside EnableAI call.
        if (TestMode)
        {
            EnableAI();
        }
    }

    protected override IEnumerator StartAI()
    {
        // The random wait staggers troops that are enabled together so they do not all act on the
        // same frame.
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        troopid = info.troop_type;
        while (AIActivated)
        {

            if (HasTarget())
            {
                
                // Example: with LimitDistanse 10 and distanse 15, the troop walks first; with
                // distanse 8, it stops and fires in place.
                if (distanse > LimitDistanse)
                {
                    // The override below always returns true, so the troop walks for two seconds
                    // and then fires, and StartShooting stops the movement.
                    if (StartMovementTowardTarget(0))
                    {
                        yield return new WaitForSeconds(2f);
                        // firingDuration equals attack_rate, so the loop below runs once. Example:
                        // attack_rate 1 gives time 0 < 1, one shot, then time = 1 and the loop
                        // exits. If attack_rate is 0, no shot is fired.
                        StartCoroutine(StartShooting(info.attack_rate));
                        while (IsShooting)
                        {
                            yield return new WaitForSeconds(0.2f);
                        }
                    }
                }
                else
                {
                    StopMovement();
                    StartCoroutine(StartShooting(info.attack_rate));
                    while (IsShooting)
                    {
                        yield return new WaitForSeconds(0.2f);
                    }
                }
            }
            else
            {
                // With no target, the troop halts all activity and searches again before the next
                // pass.
                StopShooting();
                StopMovement();
                FindTarget();
            }
            yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
        }
    }

    protected override IEnumerator StartShooting(float firingDuration)
    {
        // Movement is stopped on the troop directly, so shooting never happens while walking.
        troop.StopMovement();
        IsShooting = true;
        float time = 0;
        while (time < firingDuration)
        {
            if (HasTarget())
            {
                // When the target is beyond DistanceToThrowGrenade, a log line is also written
                // after the wait.
                if (distanse > DistanceToThrowGrenade)
                {
                    if (Random.value > 0.5f)
                    {
                        Commando.OnShootGun();
                    }
                    else
                    {
                        Commando.OnShootGun();
                    }
                    yield return new WaitForSeconds(info.attack_rate);
                    CommonMethods.Log("DistanceToThrow grenade");
                }
                else
                {
                    Commando.OnShootGun();
                    yield return new WaitForSeconds(info.attack_rate);
                }
            }
            else
            {
                // A lost target clears the reference and leaves the loop, so the cleanup below
                // still runs.
                SetTarget(null);
                break;
            }
            time += info.attack_rate;
        }
        // Clearing IsShooting releases the polling loop in StartAI.
        IsShooting = false;
        StopShooting();
        weaponSystem.NotAttacking();
    }

    protected override void LookAtFunc()
    {
        if (GetTarget() && AIActivated)
        {
            base.LookAtFunc();
            // Only the yaw is kept, so the troop turns toward the target without pitching or
            // rolling.
            transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y, 0));
        }
    }

    /// <summary>
    /// Reached through CommandoController.ThrowingGrenade and ignored when there is no target.
    /// </summary>
    public void ThrowGrenade()
    {
        if (HasTarget())
        {
            weaponSystem.ThrowGrenade(GetTarget().transform);
        }
    }
    /// <summary>
    /// The time argument is ignored; movement starts immediately and success is always reported.
    /// </summary>
    protected override bool StartMovementTowardTarget(float time)
    {
        troop.StartMovement();
        return true;

    }

    public void OnEarthQuake()
    {

        if (GetTarget())
            weaponSystem.createEarthquake(GetTarget().transform);

    }

    #region bullet firing animation and rocket firing animation
    public void FiringAnimation()
    {
        Debug.Log("bulletMuzzle.SetActive (true)");
        weaponSystem.bulletMuzzle.SetActive(true);
    }
    public void StopFiringAnimation()
    {
        weaponSystem.bulletMuzzle.SetActive(false);
    }
    /// <summary>
    /// The muzzle stays on for three seconds. Invoke finds StopGrenadeAnimation by its string name,
    /// so renaming that method silently breaks the call.
    /// </summary>
    public void GrenadeAnimation()
    {
        weaponSystem.rocketMuzzle.SetActive(true);
        Invoke("StopGrenadeAnimation", 3f);
    }

    public void StopGrenadeAnimation()
    {
        weaponSystem.rocketMuzzle.SetActive(false);
    }

    /// <summary>
    /// Reached through CommandoController.ShootingBullet. WeaponSystem receives the current target
    /// only if one exists.
    /// </summary>
    public void ShootBullet()
    {
        if (HasTarget())
        {
            weaponSystem.FireBullet(GetTarget());
        }
    }

    /// <summary>
    /// Same three-second pattern as GrenadeAnimation, and it depends on the string name
    /// StopBulletFiring.
    /// </summary>
    public void BulletFiring()
    {
        weaponSystem.bulletMuzzle.SetActive(true);
        Invoke("StopBulletFiring", 3f);
    }
    public void StopBulletFiring()
    {
        weaponSystem.bulletMuzzle.SetActive(false);
    }
    #endregion

    protected override void StopMovement()
    {
        base.StopMovement();

    }

    /// <summary>
    /// Stops the crouch.
    /// </summary>
    public void StopCrouch()
    {
        ((SoldierController)this.troop).EnableCrouch(false);
    }
}
