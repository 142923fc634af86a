/*
 * Fires Animator triggers for the boss's attack, hit and death animations. The Animator is fetched
 * in OnEnable, so calls made before the object is first enabled have none to use.
 */
using UnityEngine;

public class BossAnimation : MonoBehaviour
{
    private Animator animator;

    private void OnEnable()
    {
        animator = GetComponent<Animator>();
    }

    public void AttackAction()
    {
        animator.SetTrigger("AttackAction");
    }

    public void DeadAction()
    {
        animator.SetTrigger("DeadAction");
    }

    public void HitAction()
    {
        animator.SetTrigger("HitAction");
    }

    public void HorizontalAttack()
    {
        animator.SetTrigger("HorizontalAttackAction");
    }

    public void VerticalAttack()
    {
        animator.SetTrigger("VeticalAttackAction");
    }
}
