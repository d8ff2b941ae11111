/*
 * Crossfades two audio sources. Once started, each frame lowers previousAudio and raises newAudio
 * by the same step until newAudio reaches newAudioVolumeCap and previousAudio is silent. Then the
 * component disables itself and stops previousAudio. It starts from Start when onStart is set, or
 * from an outside call to StartFade.
 */
using UnityEngine;

public class AudioFadeInOut : MonoBehaviour
{
    public AudioSource newAudio, previousAudio;
    public float newAudioVolumeCap, fadeSpeed = 0.3f;
    public bool onStart;
    private bool started;

    // Use this for initialization
    void Start ()
    {
        if(onStart)
        {
            StartFade();
        }
    }

    public void StartFade()
    {
        started = true;
        if (newAudio != null)
        {
            // newAudio is muted before Play so the fade-in starts from zero and is not heard at
            // full volume first.
            newAudio.volume = 0;
            newAudio.Play();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(started && (previousAudio == null || previousAudio.volume > 0 || newAudio != null && newAudio.volume < newAudioVolumeCap))
        {
            // The step is per second, so at 60 fps a fadeSpeed of 0.3 gives 0.005 per frame, and a
            // volume of 1 fades out in about 3.3 seconds.
            float amount = fadeSpeed * Time.deltaTime;
            if (previousAudio != null)
            {
                previousAudio.volume -= amount;
            }
            if (newAudio != null)
            {
                newAudio.volume += amount;
                newAudio.volume = Mathf.Clamp(newAudio.volume, 0f, newAudioVolumeCap);
            }
        }

        // The clip is stopped only after its volume has reached zero, so the cut is silent.
        if(started && previousAudio != null && previousAudio.volume <= 0 && (newAudio == null || newAudio.volume >= newAudioVolumeCap))
        {
            enabled = false;
            previousAudio.Stop();
        }
    }
}
