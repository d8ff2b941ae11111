/*
 * Serializable set of per-locale texts, plus a field for one resolved string.
 */
using UnityEngine;

[System.Serializable]
public class LocalizedString
{
	public LocalizationTextData[] localTexts;
    
    public string localizedString;
}
