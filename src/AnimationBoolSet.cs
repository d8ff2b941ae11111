/*
 * When the trigger base runs its action, sets a named Animator bool to a fixed value.
 */
using UnityEngine;

public class AnimationBoolSet : TriggerBehaviour {
	public bool val;
	public string parameterName;
	public Animator animator;

	protected override void TriggerAction () {
		animator.SetBool (parameterName, val);
	}
}
