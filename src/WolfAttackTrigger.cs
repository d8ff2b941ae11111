/*
 * Trigger that launches splineAttack toward the mooseman's current position.
 */
using UnityEngine;

public class WolfAttackTrigger : TriggerBehaviour {
    public WolfSplineAttack splineAttack;

    protected override void TriggerAction() {
        splineAttack.StartAttack();
    }
}
