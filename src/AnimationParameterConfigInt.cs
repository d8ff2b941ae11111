/*
 * At start, writes a fixed integer into a named parameter of this object's Animator.
 */
using UnityEngine;

public class AnimationParameterConfigInt : MonoBehaviour {
	public string parameterName;
	public int value;

	void Start()
	{
		GetComponent<Animator>().SetInteger(parameterName, value);
	}
}
