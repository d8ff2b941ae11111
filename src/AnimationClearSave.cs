/*
 * Exposes a ClearSave call that only logs an error and changes nothing else.
 */
using UnityEngine;

public class AnimationClearSave : MonoBehaviour {
	public void ClearSave() {
		Debug.LogError ("Clear save is disabled!");
	}
}
