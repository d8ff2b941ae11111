/*
 * RecolorChildren finds every LayerChildrenColoring under this object and calls Recolor on each.
 * The attribute on recolorChildren names that method by string, so renaming it breaks the link.
 */
using System.Collections.Generic;
using UnityEngine;


public class LayerChildrenColoringManager : MonoBehaviour
{
    [InspectorButton("RecolorChildren")]
    public bool recolorChildren;


    public void RecolorChildren()
    {
        List<LayerChildrenColoring> layerColors = new List<LayerChildrenColoring>();
        MoosemanUtil.GetComponentsInChildrenRecursive<LayerChildrenColoring>(gameObject, layerColors);
        foreach (LayerChildrenColoring layerColor in layerColors)
        {
            layerColor.Recolor();
        }
    }
}
