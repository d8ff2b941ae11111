/*
 * Snaps the mite's animator to the awake animation on trigger entry and to the to-sleep animation
 * on exit, using zero-length crossfades.
 */
using UnityEngine;

public class MiteSpirit : DoubleEndedTriggerBehaviour {

    private Animator animator;
    private void Start() {
        animator = GetComponent<Animator>();
    }

    protected override void TriggerEnterAction() {
        animator.CrossFade(AnimationNames.AWAKE, 0f);
    }

    protected override void TriggerExitAction() {
        animator.CrossFade(AnimationNames.TO_SLEEP, 0f);
    }

    
}
