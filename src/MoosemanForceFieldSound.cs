/*
 * Fades a looping field sound in and out. Play restarts it from volume zero, and Update raises the
 * volume by volSpeed per second up to maxVol. After Stop, Update lowers the volume and stops the
 * source once it reaches zero.
 */
using UnityEngine;

public class MoosemanForceFieldSound : MonoBehaviour
{
	public AudioSource audioSource;

	public float maxVol;
	public float volSpeed;

	bool play;

	public void Play()
	{
		audioSource.volume = 0;

		if(!audioSource.isPlaying)
			audioSource.Play();

		play = true;
	}

	public void Stop()
	{
		play = false;
	}

	void Update ()
	{
		if (play && audioSource.volume < maxVol)
		{
			audioSource.volume += volSpeed * Time.deltaTime;
		}
		else if (!play && audioSource.isPlaying)
		{
			audioSource.volume -= volSpeed * Time.deltaTime;

			if (audioSource.volume <= 0)
			{
				audioSource.Stop();
			}
		}
	}
}
