/*
 * Drives the mixer's master volume parameter. The level is held in a static field so it carries
 * across scenes and is set again on enable. SetVolume maps 0..1 linearly between minVol and
 * maxVol, so 0.5 with -80 and 0 gives -40; exactly 0 uses MIN_VOL instead.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : SingletonBehaviour<SoundManager>
{
	private static readonly string VOLUME = "masterVolume";
	private static readonly int MIN_VOL = -255555;
	
	static float currentVol;

	public AudioMixer masterMixer;

	public float minVol;
	public float maxVol;

	void OnEnable()
	{
		masterMixer.SetFloat (VOLUME, currentVol);
	}

	public void Mute()
	{
		masterMixer.SetFloat (VOLUME, -250000);
	}

	public void Unmute()
	{
		masterMixer.SetFloat (VOLUME, currentVol);
	}

	public void SetVolume(float val)
	{
		currentVol = Mathf.Lerp(minVol, maxVol, val);
		if (val == 0) {
			currentVol = MIN_VOL;
		}
		masterMixer.SetFloat (VOLUME, currentVol);
	}
}
