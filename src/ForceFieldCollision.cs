using UnityEngine;

/// <summary>
/// The force field's hit effect: particles at the hit point and, unless told not to, the sound.
/// </summary>
public class ForceFieldCollision : SingletonBehaviour<ForceFieldCollision>
{
    public ParticleSystem particles;
    public AudioSource sound;

    public void Play(Vector3 point)
    {
        Play(point, true);
    }

    public void Play(Vector3 point, bool playSound)
    {
        particles.transform.position = point;
        particles.Play();

        if (playSound)
            sound.Play();
    }
}
