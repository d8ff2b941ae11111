/*
 * At start, writes a fixed bool into a named parameter of this object's Animator.
 */
using UnityEngine;

public class AnimationParameterConfigBool : MonoBehaviour {
	public string parameterName;
	public bool value;

	void Start()
	{
		GetComponent<Animator>().SetBool(parameterName, value);
	}
}
