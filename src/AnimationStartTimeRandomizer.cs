/*
 * Each time it is enabled, restarts a named state at a random point in its cycle.
 */
using UnityEngine;

public class AnimationStartTimeRandomizer : MonoBehaviour
{
	public string animationName;

	void OnEnable()
	{
		GetComponent<Animator>().Play(animationName, 0, UnityEngine.Random.Range(0f, 1f));
	}
}
