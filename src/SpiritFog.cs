using UnityEngine;

/// <summary>
/// Registers as a spirit after base setup, then starts fully faded.
/// </summary>
public class SpiritFog : Incarnation
{
    protected override void Start()
    {
        base.Start();
        SpiritWorld.Instance.RegisterSpirit(this);
        SetColor(0);
    }
}
