using UnityEngine;

public class TranslationEngine : SingletonBehaviour<TranslationEngine>
{
    public string Language = "en-EN";

    public LocalizedString[] entries;

    /// <summary>
    /// Gives the text of the key in the current language, or the key itself when none is found.
    /// </summary>
    public string Translate(string key)
    {
        foreach (LocalizedString entry in entries)
        {
            if (entry.localizedString != key)
                continue;

            foreach (LocalizationTextData text in entry.localTexts)
            {
                if (text.locale == Language)
                    return text.data;
            }
        }
        return key;
    }

    public void SelectLanguate(string language)
    {
        Language = language;
        foreach (LocalizedBehaviour localized in FindObjectsOfType<LocalizedBehaviour>())
        {
            localized.Localize(Language);
        }
    }
}
