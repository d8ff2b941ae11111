/*
 * Each time the object is enabled, sets the SpriteRenderer's sprite to the entry for the
 * translation engine's language.
 */
using UnityEngine;

public class LocalizedSprite : LocalizedBehaviour {

	public LocalizedImageData[] localImages;
	
	SpriteRenderer image;

	void OnEnable()
	{
		if (image == null) {
			image = GetComponent<SpriteRenderer> ();
		}
		Localize(SingletonBehaviour<TranslationEngine>.Instance.Language);
	}

	public override void Localize(string locale)
	{
		// With no match the current sprite stays, and the last matching entry wins.
		foreach (var imageData in localImages) {
			if (imageData.language == locale) {
				image.sprite = imageData.data;
			}
		}
	}
}
