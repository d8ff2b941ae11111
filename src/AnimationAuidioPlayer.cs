/*
 * Plays a fixed AudioSource, or one picked at random from an array.
 */
using UnityEngine;

public class AnimationAuidioPlayer : MonoBehaviour {
	public AudioSource audio;
	public AudioSource[] audios;

	public void PlayAudio() {
		audio.Play ();
	}

	public void PlayRandomAudio() {
		if (audios == null || audios.Length == 0) {
			return;
		}

		// Integer Random.Range excludes the max, so the index runs from 0 to Length-1.
		int randomIndex = Random.Range (0, audios.Length);
		audios [randomIndex].Play ();
	}
}
