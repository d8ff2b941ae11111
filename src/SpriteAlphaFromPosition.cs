/*
 * While the normalizer's entered flag is set, sets each listed sprite's alpha by the normalizer
 * value, from start to end, and keeps its RGB.
 */
using UnityEngine;

public class SpriteAlphaFromPosition : MonoBehaviour {
	public SpriteRenderer[] sprites;

	[Header("Interpolation values")]
	[Range(0f,1f)]
	public float start;
	
	private PositionValueNormalizer psv;

	[Range(0f,1f)]
	public float end = 1f;

	// Use this for initialization
	void Start () {
		psv = GetComponent<PositionValueNormalizer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(psv.entered) {
			foreach(SpriteRenderer sprite in sprites) {
				Color color = sprite.color;
				// With start 0.2, end 1 and value 0.5, this gives alpha 0.6.
				float alpha = Mathf.Lerp(start, end, psv.value);
				sprite.color = new Color(color.r, color.g, color.b, alpha);
			}
		}
	}
}
