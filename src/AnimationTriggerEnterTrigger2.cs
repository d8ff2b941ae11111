/*
 * Sets a named Animator trigger when the double-ended trigger is entered; exit does nothing here.
 */
using UnityEngine;

public class AnimationTriggerEnterTrigger2 : DoubleEndedTriggerBehaviour {
	public string triggerName;
	public Animator animator;
	
	protected override void TriggerEnterAction () {
		animator.SetTrigger (triggerName);
	}
}
