/*
 * At start, sets a named trigger parameter on this object's Animator.
 */
using UnityEngine;

public class AnimationParameterConfigTrigger : MonoBehaviour {
	public string parameterName;

	void Start()
	{
		GetComponent<Animator>().SetTrigger(parameterName);
	}
}
