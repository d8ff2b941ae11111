/*
 * Holds Animator parameter names as shared static strings for use across components.
 */
using UnityEngine;

public static class AnimationParameterNames {
	public static string SPEED = "Speed";
	public static string DELETE = "Delete";
}
