using UnityEngine;

/// <summary>
/// A spirit registered with the spirit world whose sprite alpha is clamped between minAlpha and
/// maxAlpha, keeping its RGB unchanged.
/// </summary>
public class SpiritAlphaClamp : Incarnation
{
	[Range(0, 1)]
	public float minAlpha;
	[Range(0, 1)]
	public float maxAlpha;

	protected override void Start()
	{
		SpiritWorld.Instance.RegisterSpirit(this);
		base.Start();
	}

	protected override void SetColor(float alpha)
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Mathf.Clamp(alpha, minAlpha, maxAlpha));
	}
}
