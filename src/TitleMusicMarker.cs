/*
 * Carries no behaviour: both Unity callbacks are empty, so the component does nothing beyond being
 * attached to its GameObject.
 */
using UnityEngine;

public class TitleMusicMarker : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
