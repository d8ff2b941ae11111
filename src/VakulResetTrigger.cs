using UnityEngine;

/// <summary>
/// Fully resets the creature when triggered. Update sets triggered once the player marker's x
/// passes this object's x.
/// </summary>
public class VakulResetTrigger : TriggerBehaviour
{
    protected override void TriggerAction()
    {
        Vakul.Instance.TotalReset();
    }

    private void Update()
    {
        if (MoosemanMarker.Instance.transform.position.x > transform.position.x)
        {
            triggered = true;
        }
    }
}
