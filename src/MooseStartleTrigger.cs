/*
 * Startles the moose directly when the trigger fires, whatever its awareness state.
 */
using UnityEngine;

public class MooseStartleTrigger : TriggerBehaviour
{
    public MooseAwareness mooseAwareness;

    protected override void TriggerAction() {
        mooseAwareness.RunAway();
    }
}
