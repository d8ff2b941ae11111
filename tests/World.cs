using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and builds its small scene in code.</summary>
public abstract class World : IDisposable
{
    protected World() { EngineHost.Reset(); }
    public void Dispose() { EngineHost.Reset(); }

    protected static GameObject Make(string name, Vector3 position, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    protected static T Make<T>(Vector3 position) where T : Component
    {
        return Make(typeof(T).Name, position).AddComponent<T>();
    }

    /// <summary>A trigger zone of the given size with the component T on it.</summary>
    protected static T Zone<T>(Vector3 position, float width = 1f, float height = 4f) where T : Component
    {
        var go = Make(typeof(T).Name, position);
        var box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(width, height);
        return go.AddComponent<T>();
    }

    /// <summary>The player's body: a dynamic rigidbody and a box on the player's layer.</summary>
    protected static GameObject Player(Vector3 position)
    {
        var go = Make(GameObjectNames.MOOSEMAN, position, typeof(Rigidbody2D), typeof(BoxCollider2D));
        go.layer = Layers.MOOSEMAN_HUMAN;
        return go;
    }
}
