/*
 * A spirit whose fade drives the intensity of an SFLight component. The light starts dark, and its
 * intensity is read back as the alpha of white.
 */
using UnityEngine;

public class LightSFSpirit : Incarnation {

    private SFLight light;

    protected override void Start()
    {
        SpiritWorld.Instance.RegisterSpirit(this);
        light = GetComponent<SFLight>();
        light.intensity = 0.0f;
        base.Start();
    }

    protected override void SetColor(float colorAlpha)
    {
        light.intensity = colorAlpha;
    }

    protected override Color GetColor()
    {
        return new Color(1f, 1f, 1f, light.intensity);
    }
}
