/*
 * After the trigger fires, lowers volume by fadeSpeed per second while it is above zero.
 */
using UnityEngine;

public class AudioFadeOutTrigger : TriggerBehaviour {

	public AudioSource audioSource;
	public float fadeSpeed;

	void Update() {
		if (triggered && audioSource.volume > 0) {
			audioSource.volume -= Time.deltaTime * fadeSpeed;
		}
	}
}
