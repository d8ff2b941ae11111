/*
 * Wraps the animator's IsWalking and IsTurning bool parameters in start and stop methods that take
 * no arguments, so each can be toggled by a plain call.
 */
using UnityEngine;

public class MoosemanAnimationUtil : MonoBehaviour {

	public Animator animator;
	private static readonly string IS_WALKING = "IsWalking";
	private static readonly string IS_TURNING = "IsTurning";

	public void StartWalk() {
		animator.SetBool(IS_WALKING, true);
	}
	public void StopWalk() {
		animator.SetBool(IS_WALKING, false);
	}
	
	public void StartTurn() {
		animator.SetBool(IS_TURNING, true);
	}
	public void StopTurn() {
		animator.SetBool(IS_TURNING, false);
	}
}
