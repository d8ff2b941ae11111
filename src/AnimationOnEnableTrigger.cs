/*
 * Fires a named Animator trigger every time the object is enabled.
 */
using UnityEngine;

public class AnimationOnEnableTrigger : MonoBehaviour {
	public Animator animator;
	public string trigger;

	void OnEnable () {
		// Falls back to this object's own Animator, and keeps it in the field for later enables.
		if (animator == null) {
			animator = GetComponent<Animator>();
		}
		animator.SetTrigger (trigger);
	}
}
