/*
 * Serializable progress: the scene to resume and the highest spawn point id reached.
 */
using UnityEngine;

[System.Serializable]
public class GameData
{
    public string sceneName;
    public int spawnPointId;
}
