/*
 * Each frame moves this object to the smooth camera's x and y, with z held at 0.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	void Update () {
		var position = SingletonBehaviour<SmoothCamera2D>.Instance.transform.position;
		position.z = 0;
		transform.position = position;
	}
}
