using UnityEngine;

/// <summary>
/// Marks itself triggered once the player marker moves past its x position.
/// </summary>
public class VakulTeleportBase : TriggerBehaviour {

    private void Update()
    {
        if (MoosemanMarker.Instance.transform.position.x > transform.position.x)
        {
            triggered = true;
        }


    }
}
