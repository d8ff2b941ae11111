/*
 * Sets InCenter on every listed human- and spirit-considered sprite colour component: true while
 * the trigger is entered, false after exit.
 */
using UnityEngine;

public class OrtCenterTrigger : DoubleEndedTriggerBehaviour
{
    public SpriteColorFromPositionHumanConsidered[] schs;
    public SpriteColorFromPositionSpiritConsidered[] scss;

    protected override void TriggerEnterAction() {
        SetCenter(true);
    }
    protected override void TriggerExitAction()
    {
        SetCenter(false);
    }

    private void SetCenter(bool val) {
        foreach (var scs in scss) {
            scs.InCenter = val;
        }

        foreach (var sch in schs) {
            sch.InCenter = val;
        }
    }
}
