/*
 * Serializable pair of a locale code and the text shown for it.
 */
using UnityEngine;

[System.Serializable]
public class LocalizationTextData {
	public string locale;
	public string data;
}
