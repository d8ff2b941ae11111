/*
 * Helper methods for an Ort that switch its death collider object on and off and set the
 * ReadyToAttack and Attack animator booleans.
 */
using UnityEngine;

public class OrtAnimationUtil : MonoBehaviour
{
    public BehaviorDesigner.Runtime.BehaviorTree behaviorTree;

    public Animator animator;

    public GameObject deathCollider;

    public void ToPrayState()
    {
    }

    public void ToSleepState()
    {
    }

    /// <summary>
    /// Entering the pray-attack state clears ReadyToAttack.
    /// </summary>
    public void ToPrayAttackState()
    {
        ReadyToAttackOff();
    }

    public void EnableDeathCollider()
    {
        deathCollider.SetActive(true);
    }

    public void DisableDeathCollider()
    {
        deathCollider.SetActive(false);
    }

    public void ReadyToAttackOn()
    {
        animator.SetBool("ReadyToAttack", true);
    }

    public void ReadyToAttackOff()
    {
        animator.SetBool("ReadyToAttack", false);
    }

    public void AttackOn()
    {
        animator.SetBool("Attack", true);
    }

    public void AttackOff()
    {
        animator.SetBool("Attack", false);
    }
}
