/*
 * While psv.entered is true, sets the shadow alpha between startAlpha and endAlpha by psv.value.
 * Mathf.Lerp clamps that value to the 0–1 range, and outside the area the last alpha stays.
 */
using UnityEngine;

public class MoosemanShadowTransition : MonoBehaviour
{
	public SpriteRenderer moosemanShadow;

	public float startAlpha;
	public float endAlpha;

	public PositionValueNormalizer psv;

	void Update ()
	{
		if (psv.entered)
		{
		    Color col = moosemanShadow.color;
		    col.a = Mathf.Lerp(startAlpha, endAlpha, psv.value);
		    moosemanShadow.color = col;
		}
	}
}
