/*
 * Plays the effects of a quake or a spear strike: particles, camera shake, dust animators, the
 * dialogue start and sounds.
 */
using UnityEngine;

public class OshAnimationUtil : MonoBehaviour
{
    public GameObject dust;

    public SpiritDialogue dialogue;

    public ParticleSystem[] quakes;

    public AudioSource spearSound;
    public AudioSource quakeSound;

    public void ShakeCamera()
    {
        foreach(var particle in quakes)
        {
            particle.Play();
        }
        SingletonBehaviour<CameraShake>.Instance.Shake(0.15f, 0.01f);
        // Dust is activated before its animators are gathered, because GetComponentsInChildren
        // skips inactive objects.
        dust.SetActive(true);
        var animators = dust.GetComponentsInChildren<Animator>();

        foreach (Animator anim in animators)
        {
            anim.SetTrigger("Dust");
        }

        dialogue.StartDialogue();
        quakeSound.Play();

    }

    public void PlaySpearSound()
    {
        spearSound.Play();
    }
}
