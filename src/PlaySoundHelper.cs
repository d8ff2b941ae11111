/*
 * Plays one-shot clips through an AudioSource found at start, either a given clip or one picked at
 * random from randomClips.
 */
using UnityEngine;
using System;

public class PlaySoundHelper : MonoBehaviour {
	public AudioSource audioSource;
	public AudioClip[] randomClips;

	void Start () {
		if (audioSource == null) {
			// GetComponentInChildren also checks this object itself.
			audioSource = GetComponentInChildren<AudioSource>();
		}

		if (audioSource == null) {
			Debug.LogError("No AudioSource found on object!");
		}
	}

	public void PlaySound(AudioClip clip) {
		// If either the source or the clip is null, the call does nothing.
		if (audioSource != null && clip != null) {
			audioSource.PlayOneShot(clip);
		}
	}

	public void PlaySoundRandom() {
		if (randomClips == null || randomClips.Length == 0) {
			Debug.LogError("No random clips defined!");
			return;
		}

		var rnd = new System.Random();
		// Next(n) returns 0 to n-1, so the index is always within the array.
		int randomClipIndex = rnd.Next (randomClips.Length);

		PlaySound (randomClips [randomClipIndex]);
	}
}
