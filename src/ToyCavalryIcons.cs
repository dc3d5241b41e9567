/*
 * Each time the object is enabled, it logs Type, copies it into the Animator's "Type" integer and,
 * for types 1 and 2, schedules RunAnimation to repeat every three seconds.
 */
using UnityEngine;

public class ToyCavalryIcons : MonoBehaviour
{
    public Animator animator;
    public Animator animatorChild;
    public int Type;

    private void OnEnable()
    {
        Debug.Log(Type);
        animator = GetComponent<Animator>();

        if (!animatorChild)
        {
            // GetComponentInChildren also searches the object itself, so this can return the same
            // Animator as animator.
            animatorChild = animator.gameObject.GetComponentInChildren<Animator>();
        }
        animator.SetInteger("Type", Type);
        if (Type == 1)
        {
            // The method is invoked by its name as a string, so renaming RunAnimation stops these
            // calls; Type values other than 1 or 2 schedule nothing.
            InvokeRepeating("RunAnimation", 2f, 3f);
        }
        else if (Type == 2)
        {
            InvokeRepeating("RunAnimation", 1f, 3f);
        }
    }
        
    // Update is called once per frame
    void Update()
    {

    }

    public void RunAnimation()
    {
    }

    public void AttackAnimation()
    {
    }

    public void PlayAttackSound()
    {
    }

    public void OnShootArrow() {
    }

    public void OnFireWaveAnim()
    {
    }

    public void OnShockWaveAnim()
    {
    }

    public void OnEarthQuakeAnim()
    {
    }

    public void OnWalkSound()
    {
    }

    public void OnShootProjectile()
    {
    }

    public void OnShootRifle()
    {
    }

    public void ShootProjectile()
    {
    }
}
