using UnityEngine;

/// <summary>
/// Wraps four AudioSources in parameterless play methods, one each for wake scare, eye blink,
/// breath and turn.
/// </summary>
public class VakulSounds : MonoBehaviour
{
    public AudioSource wakeScare;
    public AudioSource eyeBlink;
    public AudioSource breath;
    public AudioSource turn;

    public void PlayWakeScare()
    {
        wakeScare.Play();
    }

    public void PlayEyeBlink()
    {
        eyeBlink.Play();
    }

    public void PlayBreath()
    {
        breath.Play();
    }

    public void PlayTurn()
    {
        turn.Play();
    }


}
