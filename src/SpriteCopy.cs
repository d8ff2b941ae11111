/*
 * Copies the prototype renderer's sprite to this renderer every frame, assigning only when the two
 * differ.
 */
using UnityEngine;

public class SpriteCopy : MonoBehaviour {

	public SpriteRenderer prototype;

	private SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start ()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if (spriteRenderer.sprite != prototype.sprite) {
			spriteRenderer.sprite = prototype.sprite;
		}
	}
}
