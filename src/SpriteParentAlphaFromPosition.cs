/*
 * Collects the SpriteRenderers under parent once at Start. While the normalizer's entered flag is
 * set, it sets each one's alpha by the normalizer value, from start to end, and keeps its RGB.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteParentAlphaFromPosition : MonoBehaviour {
	public GameObject parent;

	[Header("Interpolation values")]
	[Range(0f,1f)]
	public float start;
	
	private PositionValueNormalizer psv;

	[Range(0f,1f)]
	public float end = 1f;

	private List<SpriteRenderer> sprites = new List<SpriteRenderer>();

	// Use this for initialization
	void Start () {
		psv = GetComponent<PositionValueNormalizer>();
		// Collected only once, so sprites added under parent later are not faded.
		MoosemanUtil.GetComponentsInChildrenRecursive<SpriteRenderer>(parent, sprites);

	}
	
	// Update is called once per frame
	void Update () {
		if(psv.entered) {
			foreach(SpriteRenderer sprite in sprites) {
				Color color = sprite.color;
				float alpha = Mathf.Lerp(start, end, psv.value);
				sprite.color = new Color(color.r, color.g, color.b, alpha);
			}
		}
	}
}
