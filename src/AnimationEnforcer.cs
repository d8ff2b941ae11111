/*
 * At start, if the player marker is already to the right of this object, jumps the animation to
 * its end (normalized time 1).
 */
using UnityEngine;

public class AnimationEnforcer : MonoBehaviour {
	public string animationName;
	public Animator animator;

	void Start () {
		if (SingletonBehaviour<MoosemanMarker>.Instance.transform.position.x > transform.position.x) {
			animator.Play (animationName, 0, 1.0f);
		}
	}
}
