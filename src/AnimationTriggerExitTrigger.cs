/*
 * Sets a named Animator trigger when the double-ended trigger is exited; entry does nothing here.
 */
using UnityEngine;

public class AnimationTriggerExitTrigger : DoubleEndedTriggerBehaviour {
	public string triggerName;
	public Animator animator;
	
	protected override void TriggerExitAction ()
	{
		animator.SetTrigger(triggerName);
	}
}
