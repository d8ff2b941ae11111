/*
 * On entry, shakes the camera, plays the sound and, when the base class flag first is set, sends
 * the birds off. After delay seconds inside, Update makes the Mangoth get up and turns on the
 * particles. Leaving plays the sound again, makes it get down and turns the particles off.
 */
using UnityEngine;

public class MangothGetUptrigger : DoubleEndedTriggerBehaviour {
    public Animator mangothAnimator;
    public FieldBirdFlight[] birds;
    public GameObject[] particles;
    public float delay;
    public float shakeIntensity;
    public float shakeDecay;
    public AudioSource audio;

    private float elapsed;
    private bool gotUp;

    protected override void TriggerEnterAction() {
        // The delay is timed from each entry, so re-entering restarts the wait.
        elapsed = 0;
        SingletonBehaviour<CameraShake>.Instance.Shake(shakeIntensity, shakeDecay);
        if (first) {
            foreach (FieldBirdFlight bird in birds) {
                bird.triggered = true;
            }
        }
        audio.Play();
    }

    private void GetUp() {
        mangothAnimator.SetTrigger(AnimationNames.GETUP);
        foreach (var particleObj in particles) {
            particleObj.SetActive(true);
        }
        gotUp = true;
    }

    protected override void TriggerExitAction() {
        gotUp = false;
        audio.Play();
        mangothAnimator.SetTrigger("GetDown");
        foreach (var particleObj in particles) {
            particleObj.SetActive(false);
        }
    }

    void Update() {
        if (entered) {
            elapsed += Time.deltaTime;
            // gotUp keeps GetUp from repeating every frame; exit clears it so the next stay can
            // trigger it again.
            if (elapsed > delay && !gotUp) {
                GetUp();
            }
        }
    }
}
