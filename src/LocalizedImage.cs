/*
 * Sets a UI Image's sprite to the entry whose language matches a locale.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : LocalizedBehaviour {

	public LocalizedImageData[] localImages;

	Image image;

	void Start()
	{
		// When Steam is running, its game language chooses the locale: russian gives ru-RU and
		// anything else en-EN; otherwise the translation engine's language is used.
		if (SteamManager.Initialized) {
			string language = Steamworks.SteamApps.GetCurrentGameLanguage ();
			if (language.Equals ("russian"))
				Localize ("ru-RU");
			else {
				Localize ("en-EN");
			}

		} else {
			Localize (SingletonBehaviour<TranslationEngine>.Instance.Language);
		}
	}

	public override void Localize(string locale)
	{
		if (image == null) {
			image = GetComponent<Image> ();
		}
		// With no match the sprite stays as it is; among duplicate entries the last match wins.
		foreach (var imageData in localImages) {
			Debug.Log("!!! imageData.language:" + imageData.language + ", locale: " + locale);
			if (imageData.language == locale) {
				image.sprite = imageData.data;
			}
		}
	}
}
