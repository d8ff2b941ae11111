/*
 * Tints scene layers by walking each configured layer's transform tree and giving every sprite the
 * layer's color. A sprite is tinted through its grass or color sprite component, and a color
 * component is added when it has neither. The sky is colored on its mesh material instead. A child
 * carrying any excluded marker component is skipped together with its whole subtree. The player
 * marker takes the walkable layer's color.
 */
using System;
using UnityEngine;

public class LayerColoring : MonoBehaviour {

	public Layer Front;
	public Layer FrontCloser;
	public Layer PlayerWalkable;
	public Layer BackgroundLayer1;
	public Layer BackgroundLayer2;
	public Layer BackgroundLayer3;
	public Layer BackgroundLayer4;
	public Layer BackgroundLayer3Details;
	public Layer Clouds;
	public Layer Sky;

	/// <summary>
	/// Any object holding one of these components is left untinted, and so are all its descendants.
	/// </summary>
	Type[] uncolorableMarkers = { typeof(ExcludeFromColoring), typeof(EasySprite_Wave), typeof(SpiritHeadman), typeof(SimpleSpirit), typeof(SpiritAlphaClamp)};

	public void ColorLayers()
	{
		ColorLayer(Front);
		ColorLayer(FrontCloser);
		ColorLayer(PlayerWalkable);
		ColorLayer(BackgroundLayer1);
		ColorLayer(BackgroundLayer2);
		ColorLayer(BackgroundLayer3);
		ColorLayer(BackgroundLayer4);
		ColorLayer(BackgroundLayer3Details);
		ColorLayer(Clouds);
		ColorMeshLayer(Sky);
	    ColorMooseman();
    }

    public void ColorMooseman()
    {
        var moosemanMarker = FindObjectOfType<MoosemanMarker>();
        moosemanMarker.gameObject.GetComponent<EasySprite_Color>()._Color = PlayerWalkable.color;
    }

    private void ColorMeshLayer(Layer sky)
	{
		if (sky == null || sky.gameObject == null)
			return;
		var meshRenderer = sky.gameObject.GetComponent<MeshRenderer>();
		// This edits the shared material, so every renderer that uses it changes color.
		meshRenderer.sharedMaterial.color = sky.color;
	}

	private void SetColor(Transform child, Color color)
	{
		// An object with no SpriteRenderer stays untinted, but ColorChildren still visits its
		// children.
		if (child.GetComponent<SpriteRenderer>() == null) {
			return;
		}

		var grassEasySprite = child.GetComponent<EasySprite_Grass> ();
		if (grassEasySprite != null) {
			grassEasySprite._Color = color;
			grassEasySprite.RecreateMaterial ();
			return;
		}

		var easySprite = child.GetComponent<EasySprite_Color>();
		if (easySprite == null) {
			easySprite = child.gameObject.AddComponent<EasySprite_Color>();
		}
		easySprite._Color = color;
		easySprite.RecreateMaterial();
	}

	private void ColorLayer(Layer layer)
	{
		if (layer.gameObject == null) {
			Debug.LogWarning("Layer's gameobject is null");
			return;
		}
		ColorChildren(layer.gameObject.transform, layer.color);
	}

	private void ColorChildren(Transform transform, Color color)
	{
		foreach (Transform child in transform) {
			if (CanBeColored(child)) {
				SetColor(child, color);
				ColorChildren(child, color);
			}
		}
	}

	private bool CanBeColored(Transform child)
	{
		foreach (Type marker in uncolorableMarkers) {
			if (child.GetComponent(marker) != null) {
				return false;
			}
		}
		return true;
	}
}
