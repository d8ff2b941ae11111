/*
 * When triggered, orients the hare relative to the Mooseman and then starts a full-length run.
 */
using UnityEngine;

public class HareTrigger : TriggerBehaviour {
    public Hare hare;

    protected override void TriggerAction() {
        hare.ImmediateDecide();
        hare.Run(1);
    }
}
