/*
 * Calls Trigger on every listed TriggerBehaviour when this one fires.
 */
using UnityEngine;

public class CascadeTrigger : TriggerBehaviour {

	public TriggerBehaviour[] otherTriggers;

	protected override void TriggerAction() {
		foreach (var trigger in otherTriggers) {
			trigger.Trigger();
		}
	}
}
