/*
 * Treats every sprite renderer under this object as one incarnation. Start caches them once and
 * makes them transparent, SetColor applies one alpha to all of them, and GetColor reads the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleSpriteCollection : Incarnation
{
    private List<SpriteRenderer> sprites;

    protected override void Start()
    {
        sprites = new List<SpriteRenderer>(GetComponentsInChildren<SpriteRenderer>());
        SetColor(0);
    }

    protected override void SetColor(float colorAlpha)
    {
        foreach (SpriteRenderer sprite in sprites)
        {
            SetSpriteColor(sprite, colorAlpha);
        }
    }

    protected override Color GetColor() 
    {
        // Needs at least one cached renderer.
        return sprites[0].color;
    }
}
