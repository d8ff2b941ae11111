/*
 * Turns the idle animation starter off when the trigger's enter action runs and back on when the
 * exit action runs.
 */
using UnityEngine;

public class MoosemanIdleAnimationDisableTrigger : DoubleEndedTriggerBehaviour
{
	public IdleAnimationStarter idleAnimation;
	
	protected override void TriggerEnterAction()
	{
		idleAnimation.enabled = false;
	}

	protected override void TriggerExitAction()
	{
		idleAnimation.enabled = true;
	}
}
