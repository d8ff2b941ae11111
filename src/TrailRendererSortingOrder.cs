/*
 * At start, copies this object's sprite sorting layer and order onto its trail renderer, so the
 * two share a draw order.
 */
using UnityEngine;

public class TrailRendererSortingOrder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		TrailRenderer trail =GetComponent<TrailRenderer>();
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		trail.sortingLayerName = sprite.sortingLayerName;
		trail.sortingOrder = sprite.sortingOrder;
	}
}
