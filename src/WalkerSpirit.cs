/*
 * A spirit that flies from where it is to a target over flyTime seconds, then stays on it. Later
 * it can fly back to where it stood at Start. Update picks its branch by whether target is set;
 * FlyTo sets it and FlyBack clears it. Kill freezes all motion for good.
 */
using UnityEngine;

public class WalkerSpirit : MonoBehaviour {
    public float flyTime;
    public float yOffset;

    public AudioSource snapSound;
    public AudioSource deathSound;

    private Transform target;
    private Vector3 startPosition;
    private Vector3 beginPosition;
    private Vector3 returnStartPosition;
    private float flyStartTime;

    private Animator animator;
    private bool snapped;
    private bool killStarted;

    private void Start() {
        startPosition = transform.position;
        animator = GetComponent<Animator>();
        snapped = false;
    }

    public void FlyTo(Transform target) {
        beginPosition = transform.position;
        this.target = target;
        flyStartTime = Time.time;
        animator.CrossFade(AnimationNames.WALKER_FLY, 0);
    }

    public void FlyBack() {
        // Clearing snapped lets the next FlyTo play its snap again.
        snapped = false;
        target = null;
        flyStartTime = Time.time;
        returnStartPosition = transform.position;
    }

    public void Kill() {
        deathSound.Play();
        killStarted = true;
        animator.CrossFade(AnimationNames.WALKER_DESTROY, 0);
    }

    public void Destroy() {
        Destroy(gameObject);
    }

    void Update() {
        // Vector3.Lerp clamps this to 0..1. With flyTime 0.5, a quarter second in gives the
        // midpoint, and from half a second on the spirit sits on the end point.
        float fraction = (Time.time - flyStartTime) / flyTime;

        if(killStarted) {
            return;
        }

        if (target != null) {
            // Recomputed every frame, so once arrived the spirit follows a moving target, yOffset
            // below it.
            Vector3 finalTarget = new Vector3(target.position.x, target.position.y - yOffset, target.position.z);
            transform.position = Vector3.Lerp(beginPosition, finalTarget, fraction);
            if(transform.position == finalTarget && !snapped) {
                snapped = true;
                snapSound.Play();
                animator.CrossFade(AnimationNames.WALKER_IDLE, 0);
            }
        } else {
            if(transform.position != startPosition) {
                transform.position = Vector3.Lerp(returnStartPosition, startPosition, fraction);
            }
            if(transform.position == startPosition) {
                if (!animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.WALKER_IDLE)) {
                    animator.CrossFade(AnimationNames.WALKER_IDLE, 0);
                }
            }
        }
    }
}
