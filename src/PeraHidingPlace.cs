/*
 * Makes the PeraHunter invisible when the trigger's enter action runs and visible again when the
 * exit action runs.
 */
using UnityEngine;

public class PeraHidingPlace : DoubleEndedTriggerBehaviour
{
	protected override void TriggerEnterAction()
	{
		SingletonBehaviour<PeraHunter>.Instance.SetVisible(false);
	}

	protected override void TriggerExitAction()
	{
		SingletonBehaviour<PeraHunter>.Instance.SetVisible(true);
	}
}
