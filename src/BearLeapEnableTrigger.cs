/*
 * Calls EnableBear on the assigned BearLeap when the trigger action runs.
 */
using UnityEngine;

public class BearLeapEnableTrigger : TriggerBehaviour {
	public BearLeap bearLeap;

	protected override void TriggerAction() {
		bearLeap.EnableBear ();
	}
}
