/*
 * Sets a named Animator bool to val when the trigger is entered and to its opposite when it is
 * exited.
 */
using UnityEngine;

public class AnimationBoolSetDoubleEndedTrigger : DoubleEndedTriggerBehaviour {
	public bool val;
	public string parameterName;
	public Animator animator;

	protected override void TriggerEnterAction() {
		animator.SetBool (parameterName, val);
	}

	protected override void TriggerExitAction() {
		animator.SetBool (parameterName, !val);
	}
}
