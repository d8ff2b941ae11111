/*
 * Enables the assigned Animator component when the trigger action runs.
 */
using UnityEngine;

public class AnimatorEnableTrigger : TriggerBehaviour {
	public Animator toEnable;

	protected override void TriggerAction(){
		toEnable.enabled = true;
	}
}
