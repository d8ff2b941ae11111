/*
 * Reparents target under newParent; assigning Transform.parent keeps its world position.
 */
using UnityEngine;

public class GameObjectParentChangeTrigger : TriggerBehaviour {

	public GameObject target;
	public GameObject newParent;

	protected override void TriggerAction () {
		target.transform.parent = newParent.transform;
	}
}
