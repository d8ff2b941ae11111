/// <summary>
/// Trigger that reports its id to collection as collected.
/// </summary>
public class VoipelCollectible : TriggerBehaviour {
    public int id;
    public VoipelCollection collection;

    protected override void TriggerAction() {
        collection.CollectCollectible(id);
    }
}
