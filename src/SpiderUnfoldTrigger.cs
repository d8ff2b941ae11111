using UnityEngine;

/// <summary>
/// When its trigger fires, tells the referenced spider animation helper to unfold.
/// </summary>
public class SpiderUnfoldTrigger : TriggerBehaviour
{
    public SpiderAnimationHelper spiderAnim;

    protected override void TriggerAction()
    {
        spiderAnim.Unfold();
    }

}
