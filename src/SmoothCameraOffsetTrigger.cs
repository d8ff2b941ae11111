/*
 * On entering the trigger, saves the camera's current xOffset and yOffset and applies this
 * trigger's values; on exit, restores the saved ones.
 */
using UnityEngine;

public class SmoothCameraOffsetTrigger : DoubleEndedTriggerBehaviour
{
    public float xOffset, yOffset;

    private float initialXOffset, initialYOffset;

    protected override void TriggerEnterAction()
    {
        // Saved at each entry, so any offset change made by something else while inside is
        // overwritten on exit.
        initialXOffset = SingletonBehaviour<SmoothCamera2D>.Instance.xOffset;
        initialYOffset = SingletonBehaviour<SmoothCamera2D>.Instance.yOffset;

        SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = xOffset;
        SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = yOffset;
    }

    protected override void TriggerExitAction()
    {
        SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = initialXOffset;
        SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = initialYOffset;
    }
}
