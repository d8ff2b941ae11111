/*
 * At start, writes a fixed float into a named parameter of this object's Animator.
 */
using UnityEngine;

public class AnimationParameterConfig : MonoBehaviour
{
	public string parameterName;
	public float value;
	void Start()
	{
		GetComponent<Animator>().SetFloat(parameterName, value);
	}
}
