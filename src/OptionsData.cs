/*
 * Serializable player options: chosen language and the volume setting.
 */
using UnityEngine;

[System.Serializable]
public class OptionsData
{
	public string language;
	public float volume;
}
