/*
 * Destroys a configured GameObject whenever DeleteObject is called.
 */
using UnityEngine;

public class AnimationDeleteObject : MonoBehaviour {
	public GameObject deletedObject;

	public void DeleteObject() {
		Destroy (deletedObject);
	}
}
