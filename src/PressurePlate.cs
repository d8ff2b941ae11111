using UnityEngine;

public class PressurePlate : MonoBehaviour {
    public PressurePlateAction action;
    public Animator animator;

    private bool pressed;

    private void OnTriggerEnter2D(Collider2D other) {
        if (pressed || !MoosemanUtil.IsMooseman(other)) {
            return;
        }
        pressed = true;
        animator.SetTrigger(AnimationNames.PRESS);
        action.PressedAction();
    }

    public void Release() {
        if (!pressed) {
            return;
        }
        pressed = false;
        animator.SetTrigger(AnimationNames.RELEASE);
    }
}
