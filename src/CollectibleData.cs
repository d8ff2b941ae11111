/*
 * Serializable list of collected item identifiers, stored in the collectibles save file.
 */
using UnityEngine;

[System.Serializable]
public class CollectibleData
{
	public string[] collectibles;
}
