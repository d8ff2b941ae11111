/*
 * Disables the MoosmanController singleton each time this component becomes enabled.
 */
using UnityEngine;

public class MoosemanControllerDisabler : MonoBehaviour
{
	void OnEnable()
	{
		SingletonBehaviour<MoosmanController>.Instance.enabled = false;
	}
}
