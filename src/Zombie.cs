/*
 * On each mooseman death callback, returns the zombie to its roaming area's start and restarts the
 * animation-timing components on its parent. One second later it resets its kill spawn's trigger.
 */
using System.Collections;
using UnityEngine;

public class Zombie : MonoBehaviour {
    public ZombieKillSpawn killSpawn;

    private void Start() {
        MoosemanDeath.Instance.SubscribeAction(Kill);
    }

    public void Kill() {
        StartCoroutine(ResetTrigger());
        ResetZombiePosition();
        ResetAnimationState();
    }

    /// <summary>
    /// killSpawn.ResetTrigger runs one second after the rest of the reset.
    /// </summary>
    private IEnumerator ResetTrigger() {
        yield return new WaitForSeconds(1f);
        killSpawn.ResetTrigger();
    }

    public void ResetZombiePosition() {
        // Skipped while this component is disabled.
        if (enabled) {
            transform.position = killSpawn.zombieRoamingArea.StartPosition();
        }
    }

    private void ResetAnimationState() {
        AnimationStartTimeConfig[] animationSettings = transform.parent.GetComponents<AnimationStartTimeConfig>();
        foreach(AnimationStartTimeConfig animationSetting in animationSettings) {
            if (animationSetting.enabled) {
                // Toggling off then on runs OnDisable and OnEnable again; disabled components are
                // left alone.
                animationSetting.enabled = false;
                animationSetting.enabled = true;
            }
        }
        AnimationStartTimeRandomizer[] animationRandomizers = transform.parent.GetComponents<AnimationStartTimeRandomizer>();
        foreach (AnimationStartTimeRandomizer animationRandomizer in animationRandomizers) {
            if (animationRandomizer.enabled) {
                animationRandomizer.enabled = false;
                animationRandomizer.enabled = true;
            }
        }
    }
}
