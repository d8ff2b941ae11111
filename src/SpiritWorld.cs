using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Keeps two sets of Incarnation objects and flips them when the player enters or leaves the spirit
/// world. Spirits activate on entry and deactivate on exit, and human objects do the opposite. It
/// subscribes to MoosemanSpiritWorld in Start. Objects registering later are set at once to match
/// the current state and get the world's alphaSpeed.
/// </summary>
public class SpiritWorld : SingletonBehaviour<SpiritWorld> {

    private bool inSpiritWorld;

    public float alphaSpeed = 0.4f;
    /// <summary>
    /// HashSets make a repeated registration harmless. GetSpirits hands out this live set, not a
    /// copy.
    /// </summary>
    private HashSet<Incarnation> spirits = new HashSet<Incarnation>();
    private HashSet<Incarnation> humanObjects = new HashSet<Incarnation>();

    void Start()
    {
        MoosemanSpiritWorld.Instance.SubscribeToSpiritWorld(EnterSpiritWorld, ExitSpiritWorld);
    }

    public void RegisterSpirit(Incarnation spirit)
    {
        spirits.Add(spirit);
        // A spirit keeps its own speed when ignoreParentSpeed is set. A human object keeps any
        // nonzero speed it already had.
        if (!spirit.ignoreParentSpeed)
            spirit.alphaSpeed = alphaSpeed;
        if (inSpiritWorld)
        {
            spirit.Activate();
        }
        else
        {
            spirit.Deactivate();
        }
    }
    public void UnRegisterSpirit (Incarnation spirit)
    {
        spirits.Remove(spirit);
    }

    public void RegisterHumanObject(Incarnation humanObject)
    {
        humanObjects.Add(humanObject);
        if (humanObject.alphaSpeed == 0)
            humanObject.alphaSpeed = alphaSpeed;
        if (inSpiritWorld)
        {
            humanObject.Deactivate();
        }
        else
        {
            humanObject.Activate();
        }
    }

    public void UnRegisterHumanObject(Incarnation humanObject)
    {
        humanObjects.Remove(humanObject);
    }

    public HashSet<Incarnation> GetSpirits()
    {
        return spirits;
    }

    void EnterSpiritWorld()
    {
        inSpiritWorld = true;
        foreach (Incarnation spirit in spirits)
        {
            spirit.Activate();
        }
        foreach (Incarnation obj in humanObjects)
        {
            obj.Deactivate();
        }

    }

    void ExitSpiritWorld()
    {
        inSpiritWorld = false;

        foreach (Incarnation spirit in spirits)
        {
            spirit.Deactivate();
        }
        foreach (Incarnation obj in humanObjects)
        {
            obj.Activate();
        }
    }
}
