/*
 * A spirit built from child sprites and dissolve effects. Its alpha is written into every found
 * SpriteRenderer, and 1 minus alpha into each dissolve amount. Its color is read from the first
 * SpriteRenderer found.
 */
using HighlightingSystem;
using UnityEngine;

public class SpiritHeadman : Incarnation
{
	private SpriteRenderer[] sprites;
	private SpriteColorFX.SpriteColorDissolve[] dissolves;

	protected override void Start()
	{

		sprites = GetComponentsInChildren<SpriteRenderer>();
		dissolves = GetComponentsInChildren<SpriteColorFX.SpriteColorDissolve>();
		SpiritWorld.Instance.RegisterSpirit(this);
		SetColor(0);
		base.Start();
	}

	protected override void SetColor(float alpha)
	{
		foreach (SpriteRenderer sprite in sprites)
		{
			Color colour = sprite.color;
			colour.a = alpha;
			sprite.color = colour;
		}
		foreach (SpriteColorFX.SpriteColorDissolve dissolve in dissolves)
		{
			dissolve.dissolveAmount = 1 - alpha;
		}
	}
	protected override Color GetColor()
	{
		return sprites[0].color;
	}

}
