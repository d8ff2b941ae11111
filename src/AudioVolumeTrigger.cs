/*
 * Sets the AudioSource to the fixed vol, kept within 0..1 in the Inspector.
 */
using UnityEngine;

public class AudioVolumeTrigger : TriggerBehaviour {

	[Range(0, 1)]
	public float vol;
	public AudioSource audio;

	protected override void TriggerAction () {
		audio.volume = vol;
	}
}
