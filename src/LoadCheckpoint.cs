/*
 * When triggered, loads sceneName and spawns the player at spawn point id.
 */
using UnityEngine;

public class LoadCheckpoint : TriggerBehaviour
{
	public int id;
    public string sceneName;

	protected override void TriggerAction ()
	{
		SingletonBehaviour<DataPersistence>.Instance.LoadGame(id, sceneName);
	}
}
