/*
 * Lets callers switch wind on and off by hand, with no timer: it sets global wind and sends ToWind
 * or FromWind to each grass animator.
 */
using UnityEngine;

public class VorsaLanding : MonoBehaviour {
    public Animator[] grasses;

    private void Start() {
    }

    public void StartWind() {
        MoosemanUtil.StartWind();
        SetWind(true);
    }

    public void StopWind() {
        MoosemanUtil.StopWind();
        SetWind(false);
    }

    private void SetWind(bool val) {
        foreach (var grass in grasses) {
            if(val) {
                grass.SetTrigger("ToWind");
            } else {
                grass.SetTrigger("FromWind");
            }
        }
    }
}
