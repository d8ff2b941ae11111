/*
 * Sets the target's z on trigger enter and on exit and keeps x and y, so zEnter 1 and zExit 5
 * switch its depth between 1 and 5.
 */
using UnityEngine;

public class ZPosDobleEndedTrigger : DoubleEndedTriggerBehaviour
{
	public GameObject target;
	public float zEnter;
	public float zExit;
	
	protected override void TriggerEnterAction()
	{
		var position = target.transform.position;
		position.z = zEnter;
		target.transform.position = position;
	}
	
	protected override void TriggerExitAction()
	{
		var position = target.transform.position;
		position.z = zExit;
		target.transform.position = position;
	}
}
