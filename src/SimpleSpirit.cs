using UnityEngine;

/// <summary>
/// Incarnation with only sprite renderer that controls alpha based on distance to moosemen
/// </summary>
public class SimpleSpirit : Incarnation
{
    protected override void Start()
    {
        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);
        base.Start();
        SetColor(0);
    }
}
