using UnityEngine;

/// <summary>
/// On trigger, teleports the creature to teleportTransform and sets its facing. It does this only
/// if the creature is above toleranceY or more than toleranceX behind the player marker on x. With
/// the defaults, a creature at y 45 is moved.
/// </summary>
public class VakulPositionTeleporterHacky : VakulTeleportBase
{
    public Transform teleportTransform;
    public float toleranceY = 40f;
    public float toleranceX = 30f;

    public int xScale = 1;

    protected override void TriggerAction()
    {

        Vakul vakul = Vakul.Instance;

        Vector3 position = vakul.transform.position;

        if (position.y > toleranceY || position.x < MoosemanMarker.Instance.transform.position.x - toleranceX)
        {
            vakul.VakulPositionTeleport(teleportTransform.position);
            vakul.SetXScale(xScale);
        }
    }
}
