/*
 * Registers this sprite collection with the spirit world as a human object, before the base setup
 * sets its sprites transparent.
 */
using UnityEngine;

public class SimpleHumanObjectCollection : SimpleSpriteCollection
{
    protected override void Start()
    {
        SingletonBehaviour<SpiritWorld>.Instance.RegisterHumanObject(this);
        base.Start();
    }
}
