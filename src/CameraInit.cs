/*
 * At start, enables the SmoothCamera2D singleton and points it at the player marker's transform.
 */
using UnityEngine;

public class CameraInit : MonoBehaviour {
	void Start () {
		Transform player = SingletonBehaviour<MoosemanMarker>.Instance.gameObject.transform;
		SmoothCamera2D camera = SingletonBehaviour<SmoothCamera2D>.Instance;
		camera.enabled = true;
		camera.target = player;
	}
}
