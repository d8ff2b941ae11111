/*
 * When the trigger base runs its action, sets a named Animator trigger.
 */
using UnityEngine;

public class AnimationTriggerEnterTrigger : TriggerBehaviour {
	public string triggerName;
	public Animator animator;
	
	protected override void TriggerAction () {
		animator.SetTrigger (triggerName);
	}
}
