/*
 * On trigger, plays the vorsa's Emerge animation and runs a timed wind. Global wind starts and
 * every grass and animal animator gets ToWind. After duration seconds, StopWind reverses this and
 * disables cameraBounds.
 */
using System.Collections;
using UnityEngine;

public class VorsaEmerge : TriggerBehaviour {
    public Animator[] grasses;
    public Animator[] animalObjs;
    public ParticleSystem psNormal;

    public GameObject cameraBounds;
    public Animator vorsaAnimator;

    public AudioFadeInOut sacrificeStart;

    public float duration;

    private Animator moosemanAnimator;

    private void Start() {
        moosemanAnimator = MoosemanMarker.Instance.GetComponent<Animator>();
    }

    protected override void TriggerAction() {
        vorsaAnimator.SetTrigger("Emerge");

        // Runs as a coroutine so the wait does not block; it ends early if this object is
        // deactivated or destroyed.
        StartCoroutine(StartWind());
    }

    public IEnumerator StartWind() {
        MoosemanUtil.StartWind();
        SetWind(true);
        yield return new WaitForSeconds(duration);
        StopWind();
    }

    /// <summary>
    /// true sends ToWind to both arrays; false sends FromWind.
    /// </summary>
    private void SetWind(bool val) {
        foreach (var grass in grasses) {
            if (val) {
                grass.SetTrigger("ToWind");
            } else {
                grass.SetTrigger("FromWind");
            }
        }
        foreach (var obj in animalObjs) {
            if (val) {
                obj.SetTrigger("ToWind");
            } else {
                obj.SetTrigger("FromWind");
            }
        }
    }

    public void StopWind() {
        MoosemanUtil.StopWind();
        cameraBounds.SetActive(false);
        SetWind(false);
    }
}
