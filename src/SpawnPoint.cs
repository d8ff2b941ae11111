using UnityEngine;

/// <summary>
/// A checkpoint: the player passing it makes it the respawn point and saves the game.
/// </summary>
public class SpawnPoint : TriggerBehaviour
{
    public int id;

    protected override void TriggerAction()
    {
        SingletonBehaviour<MoosemanDeath>.Instance.lastSpawnPoint = this;
        SingletonBehaviour<DataPersistence>.Instance.SaveAll();
    }

    public Vector3 SpawnPosition()
    {
        return transform.position;
    }

    /// <summary>
    /// A game loaded at this point respawns here.
    /// </summary>
    public void ExecuteLoadAction()
    {
        SingletonBehaviour<MoosemanDeath>.Instance.lastSpawnPoint = this;
    }
}
