/*
 * Handles the player's death. Reap moves the player, or parentTransform when it is set, back to
 * the last spawn point. It then runs every subscribed action and plays the death effect with a
 * hint. Subscribers live in a static set that is cleared whenever the active scene changes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class MoosemanDeath : SingletonBehaviour<MoosemanDeath>
{
    /// <summary>
    /// Because this is a HashSet, subscribing the same delegate twice stores it only once.
    /// </summary>
    private static HashSet<Action> deathSubscribers = new HashSet<Action>();

    public bool immuneToDeath;
    public SpawnPoint lastSpawnPoint;
    public Transform parentTransform;
    DeathEffect deathEffect;

    HashSet<Action> subscribersClone;

    void OnDestroy()
    {
        SceneManager.activeSceneChanged -= CleanSubscribers;
    }

    public void CleanSubscribers(Scene scene, Scene next)
    {
        CleanSubscribers();
    }

    public void CleanSubscribers()
    {
        deathSubscribers.Clear();
    }

    void Awake()
    {
        deathEffect = SingletonBehaviour<DeathEffect>.Instance;
        SceneManager.activeSceneChanged += CleanSubscribers;
    }

    public void SubscribeAction(Action action)
    {
        deathSubscribers.Add(action);
    }

    public void UnsubscribeAction(Action action)
    {
        deathSubscribers.Remove(action);
    }

    void BroadcastMoosemanDeath()
    {
        // Iterating over a copy lets an action subscribe or unsubscribe during the broadcast
        // without changing the set being enumerated.
        subscribersClone = new HashSet<Action>(deathSubscribers);

        foreach (Action action in subscribersClone)
        {
            action();
        }
    }

    public void Reap(string hintText)
    {
        if (immuneToDeath) return;

        // Falls back to the world origin when no spawn point is set.
        if (parentTransform == null)
	        transform.position = lastSpawnPoint != null ? lastSpawnPoint.SpawnPosition() : Vector3.zero;
        else
	        parentTransform.position = lastSpawnPoint != null ? lastSpawnPoint.SpawnPosition() : Vector3.zero;

        BroadcastMoosemanDeath();
		deathEffect.Play(hintText);
    }

    public void Reap()
    {
	    Reap(String.Empty);
    }
}
