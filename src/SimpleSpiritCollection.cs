/*
 * Registers this sprite collection as a spirit after the base setup has gathered its sprites and
 * made them transparent.
 */
using UnityEngine;


public class SimpleSpiritCollection : SimpleSpriteCollection
{
    protected override void Start()
    {
        base.Start();
        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);
    }
}
