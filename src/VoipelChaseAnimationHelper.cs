/*
 * Drives a scripted chase: its public steps hand the camera to a target, lock or unlock player
 * input and the default speed of MoosemanKarsController, and switch the chase audio, particles and
 * position interpolation on or off. VoipelChaseEnd calls StopChase. The other steps are public
 * entry points with no caller among these files. A callback registered with MoosemanDeath puts the
 * object back at the interpolation start.
 */
using UnityEngine;

public class VoipelChaseAnimationHelper : MonoBehaviour {
    public Transform cameraTarget;
    public Animator[] lighting;
    public AudioSource chaseAudio;
    public GameObjectPositionInterpolation pi;
    public GameObject particles;
    public GameObject smallParticles;
    public GameObject rainParticles;

    private void Start() {
        MoosemanDeath.Instance.SubscribeAction(ResetVoipel);
    }

    private void OnDestroy() {
        MoosemanDeath.Instance.UnsubscribeAction(ResetVoipel);
    }

    /// <summary>
    /// Moves the object to pi.start, then resets pi's own progress. Start registers this method
    /// with MoosemanDeath and OnDestroy removes it.
    /// </summary>
    private void ResetVoipel() {
        transform.position = pi.start.position;
        pi.ResetInterpolation();
    }

    public void StartEmerge() {
        SmoothCamera2D.Instance.target = cameraTarget;
        MoosemanKarsController.Instance.StopDefaultSpped();
        MoosemanUtil.DisableInput();
    }

    /// <summary>
    /// i indexes lighting, so it must be from 0 to lighting.Length - 1.
    /// </summary>
    public void Flash(int i) {
        lighting[i].SetTrigger("Flash");
        CameraShake.Instance.Shake();
    }

    public void StartChase() {
        chaseAudio.Play();
        particles.SetActive(true);
        smallParticles.GetComponent<ParticleSystem>().Stop();
        pi.enabled = true;
        MoosemanKarsController.Instance.StartDeafaultSpeed();
        MoosemanUtil.EnableInput();
    }

    public void StopChase() {
        chaseAudio.Stop();
        rainParticles.GetComponent<ParticleSystem>().Stop();
        particles.GetComponent<ParticleSystem>().Stop();
        smallParticles.GetComponent<ParticleSystem>().Play();
        MoosemanKarsController.Instance.StopDefaultSpped();
        MoosemanUtil.DisableInput();
        pi.enabled = false;
        GetComponent<Animator>().SetTrigger("StopChase");
    }

    public void ChaseEnding() {
        MoosemanKarsController.Instance.StartDeafaultSpeed();
        MoosemanUtil.EnableInput();
        SmoothCamera2D.Instance.target = MoosemanKarsController.Instance.transform;
    }
}
