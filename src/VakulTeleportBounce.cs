using UnityEngine;

/// <summary>
/// On trigger, sets the creature's facing and clears its rotation. It teleports the creature only
/// if it is more than 30 units behind the player marker on x. It then starts a ping-pong patrol on
/// spline and re-arms hunting.
/// </summary>
public class VakulTeleportBounce : VakulTeleportBase
{
    public Transform teleportTransform;
    public BezierSpline spline;
    public float duration;

    public int xScale = 1;

    protected override void TriggerAction()
    {
        Vakul vakul = Vakul.Instance;

        vakul.SetXScale(xScale);

        vakul.ResetRotation();

        if (vakul.transform.position.x < MoosemanMarker.Instance.transform.position.x - 30)
        {
            Debug.Log("Tele");
            vakul.Teleprot(teleportTransform.position);
        }


        vakul.StartUSPatrol(spline, duration);
        vakul.huntsMooseman = true;


    }
}
