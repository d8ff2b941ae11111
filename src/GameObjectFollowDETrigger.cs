/*
 * Enables the GameObjectFollow component while inside the zone and disables it on exit.
 */
using UnityEngine;

public class GameObjectFollowDETrigger : DoubleEndedTriggerBehaviour {

	public GameObjectFollow gof;

	protected override void TriggerEnterAction ()
	{
		gof.enabled = true;
	}
	
	protected override void TriggerExitAction ()
	{
		gof.enabled = false;
	}
}
