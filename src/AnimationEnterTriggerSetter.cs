/*
 * When the trigger base runs its action, sets a named Animator trigger parameter.
 */
using UnityEngine;

public class AnimationEnterTriggerSetter : TriggerBehaviour {
	public string triggerName;
	public Animator animator;

	protected override void TriggerAction () {
		animator.SetTrigger(triggerName);
	}
}
