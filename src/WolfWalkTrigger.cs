/// <summary>
/// Trigger that starts wolfWalk walking unless it is frozen.
/// </summary>
public class WolfWalkTrigger : TriggerBehaviour {
    public WolfWalk wolfWalk;

    protected override void TriggerAction() {
        wolfWalk.StartWalk();
    }
}
