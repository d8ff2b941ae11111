/*
 * Moves this object along a Bezier spline during an attack. StartAttack aims the curve at the
 * mooseman and clears collided. FixedUpdate then advances progress by duration, and ResetAttack
 * sets collided to halt it. Depending on mode, progress past the end is clamped, wrapped or
 * bounced.
 */
using UnityEngine;

public class WolfSplineAttack : MonoBehaviour {
    public BezierSpline spline;
    public bool inverse;
    public float duration;
    public bool lookForward;
    public SplineWalkerMode mode;
    public Animator animator;

    public bool collided;

    public float aimingSpeed = 4.0f;

    private float progress;
    private float targetProgress;
    private bool goingForward = true;

    public void ResetAttack() {
        progress = 0;
        collided = true;
    }

    public void StartAttack() {
        collided = false;
        // Moves the spline up to its grandparent while keeping its world position, so it no longer
        // inherits movement from its old parent.
        spline.transform.SetParent(spline.transform.parent.parent, true);
        // Control points live in spline space, so the mooseman's world position is converted
        // first; later moves by the mooseman leave the curve unchanged.
        spline.SetControlPoint(3, spline.transform.InverseTransformPoint(MoosemanMarker.Instance.transform.position));
        animator.SetTrigger("Attack");
    }

    void FixedUpdate() {
        if (collided) {
            return;
        }
        if (goingForward) {
            progress += Time.deltaTime / duration;
            if (progress > 1f) {
                if (mode == SplineWalkerMode.Once) {
                    progress = 1f;
                } else if (mode == SplineWalkerMode.Loop) {
                    progress -= 1f;
                } else {
                    // Bounces: 1.05 becomes 0.95 and the walk reverses.
                    progress = 2f - progress;
                    goingForward = false;
                }
            }
        } else {
            progress -= Time.deltaTime / duration;
            if (progress < 0f) {
                progress = -progress;
                goingForward = true;
            }
        }

        Vector3 currentPosition = spline.GetPoint(inverse ? (1 - progress) : progress);
        Vector3 oldPosition = transform.position;

        transform.position = currentPosition;
        if (lookForward) {
            Vector3 direction = oldPosition - transform.position;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, angle);
        }
    }
}
