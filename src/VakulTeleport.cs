using UnityEngine;

/// <summary>
/// On trigger, sets the creature's facing and clears its rotation. It teleports the creature to
/// teleportTransform unless teleportTolerance is set, then starts a one-way walk along spline for
/// duration seconds. It re-arms hunting and, if flip is set, plays the turn.
/// </summary>
public class VakulTeleport : VakulTeleportBase
{
    public Vakul vakul;
    public Transform teleportTransform;
    public BezierSpline spline;
    public float duration;

    public bool teleportTolerance;
    public bool flip;

    public int xScale = 1;

    protected override void TriggerAction()
    {
        vakul.SetXScale(xScale);

        vakul.ResetRotation();

        if (!teleportTolerance)
        {
            vakul.Teleprot(teleportTransform.position);
        }
        vakul.StarUSWWalk(spline, duration);
        vakul.huntsMooseman = true;

        if (flip)
        {
            vakul.Turn();
        }
    }
}
