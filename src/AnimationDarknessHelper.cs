/*
 * Each frame copies val into the sprite's alpha, so animating val fades the darkness sprite.
 */
using UnityEngine;

public class AnimationDarknessHelper : MonoBehaviour {
	public SpriteRenderer darkness;
	public float val = 1.0f;

	void Update () {
		Color col = darkness.color;
		col.a = val;
		darkness.color = col;
	}
}
