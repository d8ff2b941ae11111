/*
 * At Start, when Steam is initialized, logs Steam's game language and, if loadsteamlang is set,
 * maps russian, german and french to TranslationEngine locale codes. Any other language gets
 * "en-EN".
 */
using UnityEngine;
using Steamworks;

public class SteamLocalization : SingletonBehaviour<SteamLocalization> {

	/// <summary>
	/// Off by default, leaving language choice to TranslationEngine.
	/// </summary>
	public 	bool loadsteamlang = false;

	void Start () 
	{
		if (SteamManager.Initialized) {
			string steamLang = SteamApps.GetCurrentGameLanguage();
			Debug.Log(steamLang);
			
			if (loadsteamlang) {
				if (steamLang.Equals("russian")) {
					SingletonBehaviour<TranslationEngine>.Instance.SelectLanguate ("ru-RU");
				} else if (steamLang.Equals("german")) {
					SingletonBehaviour<TranslationEngine>.Instance.SelectLanguate ("de-DE");
				} else if (steamLang.Equals("french")) {
					SingletonBehaviour<TranslationEngine>.Instance.SelectLanguate ("fr-FR");
				} else {
					SingletonBehaviour<TranslationEngine>.Instance.SelectLanguate ("en-EN");
				}
			}
		}
	}
}
