/*
 * Serializable pair of a language code and the sprite used for it.
 */
using UnityEngine;

[System.Serializable]
public class LocalizedImageData {
	public string language;
	public Sprite data;
}
