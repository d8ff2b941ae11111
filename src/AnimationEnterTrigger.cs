/*
 * When the trigger base runs its action, plays a named state on Animator layer 0.
 */
using UnityEngine;

public class AnimationEnterTrigger : TriggerBehaviour {
	public string animationName;
	public Animator animator;

	protected override void TriggerAction () {
		animator.Play(animationName, 0);
	}
}
