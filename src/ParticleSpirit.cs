using UnityEngine;

/// <summary>
/// Incarnation with particle system that controls particle alpha based on distance to moosemen
/// </summary>
public class ParticleSpirit : Incarnation
{
    private ParticleSystem particleSystem;

    protected override void Start()
    {
        particleSystem = GetComponent<ParticleSystem>();

        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);
    }

    protected override void SetColor(float colorAlpha)
    {
        Color newStartColor = particleSystem.startColor;
        newStartColor.a = colorAlpha;
        particleSystem.startColor = newStartColor;
    }

    protected override Color GetColor()
    {
        return particleSystem.startColor;
    }
}
