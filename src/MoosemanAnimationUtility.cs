/*
 * Helpers that set the same animator parameter on every animator in an array, in array order; an
 * empty array does nothing.
 */
using UnityEngine;

public static class MoosemanAnimationUtility
{
	public static void SetInteger(Animator[] animators, string name, int value)
	{
		for (int i = 0; i < animators.Length; i++) {
			animators[i].SetInteger(name, value);
		}
	}

	public static void SetFloat(Animator[] animators, string name, float value)
	{
		for (int i = 0; i < animators.Length; i++) {
			animators[i].SetFloat(name, value);
		}
	}

	/// <summary>
	/// Each animator receives its own trigger and consumes it on its own.
	/// </summary>
	public static void SetTrigger(Animator[] animators, string name)
	{
		for (int i = 0; i < animators.Length; i++) {
			animators[i].SetTrigger(name);
		}
	}

	public static void SetBool(Animator[] animators, string name, bool value)
	{
		for (int i = 0; i < animators.Length; i++) {
			animators[i].SetBool(name, value);
		}
	}
}
