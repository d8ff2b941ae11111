using System.Collections.Generic;
using UnityEngine;

public class CollectibleManager : SingletonBehaviour<CollectibleManager>
{
    /// <summary>
    /// Every collectible id of the game; AllCollected checks against these.
    /// </summary>
    public string[] collectibleIds;

    List<string> collected = new List<string>();

    public delegate void CollectibleGetAction(string id);

    public event CollectibleGetAction OnCollectibleGet;

    void Start()
    {
        SingletonBehaviour<DataPersistence>.Instance.LoadCollectibles();
    }

    public void Collect(string id)
    {
        if (!collected.Contains(id))
            collected.Add(id);

        if (OnCollectibleGet != null)
            OnCollectibleGet(id);
    }

    public string[] GetCollected()
    {
        return collected.ToArray();
    }

    public void SetCollected(string[] ids)
    {
        collected = new List<string>(ids);
    }

    public bool AllCollected()
    {
        foreach (string id in collectibleIds)
        {
            if (!collected.Contains(id))
                return false;
        }
        return true;
    }
}
