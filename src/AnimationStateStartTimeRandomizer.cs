/*
 * Whenever layer 0 enters the named state, jumps it once to a random normalized time; the flag
 * clears when the state is left, which arms the next entry.
 */
using UnityEngine;

public class AnimationStateStartTimeRandomizer : MonoBehaviour {
	public Animator animator;
	public string stateName;

	private bool randomized = false;

	void Update () {
		// Without the flag, the state would restart at a new random time on every frame it stays
		// active.
		if (animator.GetCurrentAnimatorStateInfo (0).IsName(stateName) && !randomized) {
			randomized = true;
			animator.Play (stateName, 0, UnityEngine.Random.Range (0f, 1f));
		}

		if (!animator.GetCurrentAnimatorStateInfo(0).IsName(stateName) && randomized) {
			randomized = false;
		}
	}
}
