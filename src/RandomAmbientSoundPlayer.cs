/*
 * Plays a random source from audioSources after a random wait between minWaitTime and maxWaitTime,
 * then draws a new wait.
 */
using UnityEngine;

public class RandomAmbientSoundPlayer : MonoBehaviour {
	public float minWaitTime;
	public float maxWaitTime;
	public AudioSource[] audioSources;

	private float elapsed;
	private float currentWaitTime;

	void Start () {
		currentWaitTime = NextWaitTime ();
	}

	float NextWaitTime() {
		return Random.Range (minWaitTime, maxWaitTime);
	}

	void Update () {
		// elapsed starts at 0 and resets on each play; because the increment comes after the
		// check, the frame that plays adds its delta to the next wait.
		if (elapsed >= currentWaitTime) {
			int ind = Random.Range (0, audioSources.Length);
			audioSources[ind].Play();

			elapsed = 0;
			currentWaitTime = NextWaitTime();
		}

		elapsed += Time.deltaTime;
	}
}
