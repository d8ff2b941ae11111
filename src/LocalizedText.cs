/*
 * Each time the object is enabled, sets a UI Text to the entry for the translation engine's
 * language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : LocalizedBehaviour {
	public LocalizationTextData[] localTexts;

	Text text;

	void OnEnable()
	{
		if (text == null) {
			text = GetComponent<Text> ();
		}
		Localize(SingletonBehaviour<TranslationEngine>.Instance.Language);
	}
	 
	public override void Localize(string locale)
	{
		// With no match the text stays as it is, and later matches override earlier ones.
		foreach (var locText in localTexts) {
			if (locText.locale == locale) {
				text.text = locText.data;
			}
		}
	}	
}
