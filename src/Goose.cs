/*
 * At start, plays the flight state from a random normalized time, so each goose begins at a
 * different point in its cycle.
 */
using UnityEngine;

public class Goose : MonoBehaviour {
	[Range(0.0f, 1.0f)]
	public float startTime;

	void Start () {
		var animator = GetComponent<Animator> ();
		animator.Play (AnimationNames.FLIGHT, 0, Random.Range (0f, 1f));
	}
}
