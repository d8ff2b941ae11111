/*
 * Recolor collects the SpriteRenderers under this object through MoosemanUtil and sets each one to
 * color. It skips any renderer whose GameObject has a component of one of the marker types listed
 * in uncolorableMarkers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class LayerChildrenColoring : MonoBehaviour
{
    public Color color;
    private Type[] uncolorableMarkers = {
        typeof(ExcludeFromColoring),
        typeof(EasySprite_Wave),
        typeof(SpiritHeadman),
        typeof(SimpleSpirit),
        typeof(ForceFieldHuman),
        typeof(ForceFieldSpirit),
        typeof(MoosemanSpiritHeadMarker),
        typeof(SpiritAlphaClamp),
    };


    public void Recolor()
    {
        List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();
        MoosemanUtil.GetComponentsInChildrenRecursive<SpriteRenderer>(gameObject, spriteRenderers);
        foreach (SpriteRenderer s in spriteRenderers)
        {
            bool excluded = false;
            foreach (Type t in uncolorableMarkers)
            {
                // Only the renderer's own GameObject is checked, so a marker on a parent doesn't
                // exempt its children.
                if (s.gameObject.GetComponent(t) != null)
                {
                    excluded = true;
                    break;
                }
            }
            if (excluded)
                continue;
            s.color = color;
        }
    }
}
