/*
 * Plays the level-enter animation on layer 0 when the object starts.
 */
using UnityEngine;

public class LevelEnter : MonoBehaviour {

	public Animator animator;

	void Start()
	{
		animator.Play(AnimationNames.LEVEL_ENTER, 0);
	}
}
