/*
 * At start, plays a named state on layer 0 from a chosen normalized time between 0 and 1.
 */
using UnityEngine;

public class AnimationStartTimeConfig : MonoBehaviour
{
	public string animationName;

	[Range(0.0f, 1.0f)]
	public float startTime;

	void Start()
	{
		GetComponent<Animator>().Play(animationName, 0, startTime);
	}

}
