/*
 * Activates target while the player is inside the zone and deactivates it on exit.
 */
using UnityEngine;

public class GameObjectEnableDoubleEndedTrigger : DoubleEndedTriggerBehaviour {

	public GameObject target;

	protected override void TriggerEnterAction ()
	{
		target.SetActive (true);
	}
	
	protected override void TriggerExitAction ()
	{
		target.SetActive (false);
	}
}
