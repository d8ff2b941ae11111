/*
 * Destroys destroyedObject on trigger, skipping when it is already null or destroyed.
 */
using UnityEngine;

public class GameObjectDeleteTrigger : TriggerBehaviour {

	public GameObject destroyedObject;

	protected override void TriggerAction() {
		if (destroyedObject != null) {
			Destroy (destroyedObject);
		}
	}
}
