/*
 * Starts the breathe animation at a random point so that instances do not breathe in step.
 */
using UnityEngine;

public class Man : MonoBehaviour
{
	void Start ()
	{
		var animator = GetComponent<Animator>();
		animator.Play(AnimationNames.BREATHE, 0 ,Random.Range(0f, 1f));
	}
}
