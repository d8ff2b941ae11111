using UnityEngine;

public class SpawnPointManager : SingletonBehaviour<SpawnPointManager>
{
    public SpawnPoint GetSpawnPoint(int id)
    {
        foreach (SpawnPoint spawnPoint in FindObjectsOfType<SpawnPoint>())
        {
            if (spawnPoint.id == id)
                return spawnPoint;
        }
        return null;
    }
}
