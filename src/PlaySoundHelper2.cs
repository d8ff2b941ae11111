/*
 * Plays one-shot clips with a volume per entry: by clip, by index into indexedClips, or at random
 * from randomClips. Every path goes through PlayClip, which prefers the entry's own AudioSource
 * and falls back to the default one found at start.
 */
using System;
using UnityEngine;

public class PlaySoundHelper2 : MonoBehaviour {
	/// <summary>
	/// One playable entry: a clip, an optional source and a volume between 0 and 1.
	/// </summary>
	[Serializable]
	public class VolumeClip
	{
		public AudioClip clip;
		public AudioSource audioSource;

		[Range(0f, 1f)]
		public float volume = 1.0f;
	}

	public AudioSource defaultAudioSource;
	public VolumeClip[] indexedClips;
	public VolumeClip[] randomClips;

	[Range(0f, 1f)]
	public float defaultVolume = 1.0f;

	/// <summary>
	/// A null clip, or having no source at all, makes the call silent without logging anything.
	/// </summary>
	private void PlayClip(AudioClip clip, float volume, AudioSource audioSource) {
		if (clip != null) {
			if (audioSource != null) {
				audioSource.PlayOneShot (clip, volume);
			} else if (defaultAudioSource != null) {
				defaultAudioSource.PlayOneShot (clip, volume);
			}
		}
	}

	public void PlaySound(AudioClip clip) {
		// Passes the default source directly, so the fallback branch has no effect here.
		PlayClip (clip, defaultVolume, defaultAudioSource);
	}

	public void PlaySoundRandom() {
		if (randomClips == null || randomClips.Length == 0) {
			Debug.LogError("No random clips defined!");
			return;
		}
		
		var rnd = new System.Random();
		// Next gives 0 to Length-1, so any entry can be picked.
		int randomClipIndex = rnd.Next (randomClips.Length);

		var volumeClip = randomClips [randomClipIndex];

		PlayClip (volumeClip.clip, volumeClip.volume, volumeClip.audioSource);
	}

	public void PlaySoundIndex(int index) {
		// Rejects negative indices, a null array and indices at or past the end; for example, with
		// 3 clips the valid indices are 0 to 2.
		if (index < 0 || indexedClips == null || index >= indexedClips.Length) {
			Debug.LogError("Clip index out of range!");
			return;
		}

		var volumeClip = indexedClips [index];
		
		PlayClip (volumeClip.clip, volumeClip.volume, volumeClip.audioSource);
	}

	void Start () {
		if (defaultAudioSource == null) {
			defaultAudioSource = GetComponentInChildren<AudioSource>();
		}
		
		if (defaultAudioSource == null) {
			Debug.LogError("No AudioSource found on object!");
		}
	}
}
