/*
 * A spirit whose alpha is written both to its EasySprite_Color and to its sprite renderer.
 */
using UnityEngine;

public class SimpleSpiritEasyColor : Incarnation
{
    private EasySprite_Color easyColor;

    protected override void Start()
    {
        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);
        // Fetched before SetColor(0), which uses it.
        easyColor = GetComponent<EasySprite_Color>();
        base.Start();
        SetColor(0);
    }

    protected override void SetColor(float alpha)
    {
        easyColor._Alpha = alpha;

        Color sColor = sprite.color;
        sColor.a = alpha;
        sprite.color = sColor;
    }
}
