/*
 * When its trigger action fires, plays the force field effect here, sends the spider attack back
 * from its current position and plays the impact effects at this point.
 */
using UnityEngine;

public class SpiderCollisionHelper : TriggerForceFieldBehaviour
{
    public SpiderAttackRoutine spiderAttack;

    protected override void TriggerAction(Collider2D other)
    {
        SingletonBehaviour<ForceFieldCollision>.Instance.Play(transform.position, false);
        spiderAttack.ImmediateReverse();
        spiderAttack.PlayCollisionEffect(transform.position);

    }
}
