/*
 * While something is inside the double-ended trigger, each fire press plays a named animation
 * state on layer 0.
 */
using UnityEngine;

public class AnimationPlayOnFire : DoubleEndedTriggerBehaviour {
	public Animator animator;
	public string animationName;

	void Update() {
		if (entered) {
			if (InputManager.FirePressed()) {
				animator.Play(animationName, 0);
			}
		}
	}
}
