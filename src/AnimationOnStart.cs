/*
 * Plays a named state on layer 0 at start, and PlayAnimation replays it on demand.
 */
using UnityEngine;

public class AnimationOnStart : MonoBehaviour {
	public string animationName;
	public Animator animator;

	void Start () {
		PlayAnimation ();
	}

	public void PlayAnimation() {
		animator.Play (animationName, 0);
	}
}
