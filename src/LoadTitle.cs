/*
 * Loads the scene at build index 1 through the legacy Application.LoadLevel call.
 */
using UnityEngine;

public class LoadTitle : MonoBehaviour {

	public void ToTitle() {
		Application.LoadLevel(1);
	}
}
