/*
 * Sets a named Animator float to a random value between min and max at start, and again on each
 * Randomize call.
 */
using UnityEngine;

public class AnimationStartParameterRandomizer : MonoBehaviour {
	public string parameterName;
	public float min;
	public float max;

	private Animator animator;

	void Start () {
		// Randomize reads this cached Animator, so it needs Start to have run first.
		animator = GetComponent<Animator>();
		Randomize ();
	}

	public void Randomize() {
		animator.SetFloat (parameterName, Random.Range (min, max));
	}
}
