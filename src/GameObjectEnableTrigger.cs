/*
 * Activates the assigned GameObject when the trigger action runs.
 */
using UnityEngine;

public class GameObjectEnableTrigger : TriggerBehaviour {

	public GameObject toEnable;

	protected override void TriggerAction () {
		toEnable.SetActive(true);
	}
}
