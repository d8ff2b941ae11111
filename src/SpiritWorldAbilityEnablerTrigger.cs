using UnityEngine;

/// <summary>
/// When triggered, sets the flag that lets the player enter the spirit world.
/// </summary>
public class SpiritWorldAbilityEnablerTrigger : TriggerBehaviour {

    protected override void TriggerAction()
    {
        MoosemanSpiritWorld.Instance.canEnter = true;
    }
}
