using UnityEngine;

/// <summary>
/// Plays a chud's loop and attack sounds for its good or bad variant, chosen by good. Start stops
/// the other variant's loop, and each attack picks one source at random from the matching array.
/// </summary>
public class SplineChudSounds : MonoBehaviour
{
    public bool good;
    public AudioSource goodLoop;
    public AudioSource badLoop;

    public AudioSource[] goodAttacks;
    public AudioSource[] badAttacks;

    private void Start()
    {
        if (good)
        {
            badLoop.Stop();
        }
        else
        {
            goodLoop.Stop();
        }
    }

    public void StopSounds()
    {
        goodLoop.Stop();
        badLoop.Stop();
    }

    private void PlayRandomSound(AudioSource[] attacks)
    {

        // The int overload of Random.Range excludes its maximum, so index runs from 0 to Length-1.
        int index = Random.Range(0, attacks.Length);
        attacks[index].Play();
    }

    public void PlayAttackSound()
    {
        if (good)
        {
            PlayRandomSound(goodAttacks);
        }
        else
        {
            PlayRandomSound(badAttacks);
        }
    }






}
