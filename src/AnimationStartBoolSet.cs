/*
 * At start, sets a named bool on the assigned Animator to val.
 */
using UnityEngine;

public class AnimationStartBoolSet : MonoBehaviour {
	public Animator animator;
	public bool val;
	public string parameterName;

	void Start () {
		animator.SetBool (parameterName, val);
	}
}
