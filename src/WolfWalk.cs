/*
 * Patrols a wolf between the x bounds of a roaming area and resets it on the mooseman's death.
 * Direction is split between two values. The facing field sets the sign of the velocity, while the
 * localScale sign decides which bound is checked. Flip changes only the scale and TurnAround only
 * facing. Update moves the wolf only while splineAttack.collided is true, so StartAttack pauses
 * walking.
 */
using UnityEngine;

public class WolfWalk : MonoBehaviour {
    public int facing = 1;
    public bool freeze;

    public Transform spline;
    public Transform startPosition;
    public WolfSplineAttack splineAttack;

    public float speed;
    public float turnAroundDelay = 1.5f;
    public Animator animator;
    public bool forceChase;
    public bool startWalking;
    [ReadOnly] public float currentSpeed;

    public ZombieRoamingArea zombieRoamingArea;
    public WolfAttackTrigger attackTrigger;
    public WolfWalkTrigger walkTrigger;

    private Rigidbody2D rigidbody;
    private int defaultFacing;
    private float defaultScaleX;
    private float elapsed;

    private void Start() {
        rigidbody = GetComponent<Rigidbody2D>();
        defaultFacing = facing;
        defaultScaleX = transform.localScale.x;
        MoosemanDeath.Instance.SubscribeAction(ResetWolf);
        InitFacing();
        if (startWalking) {
            StartWalk();
        }
    }

    private void OnDestroy() {
        MoosemanDeath.Instance.UnsubscribeAction(ResetWolf);
    }

    private void InitFacing() {
        if (MoosemanMarker.Instance.transform.position.x < transform.position.x) {
            Flip();
            // Flip and facing change together here, keeping the sprite and the direction in step.
            facing = facing * (-1);
        }
    }

    private void ResetAllTriggers() {
        animator.ResetTrigger("Attack");
        animator.ResetTrigger("Walk");
        animator.ResetTrigger(AnimationNames.WAIT);
        animator.ResetTrigger("Dead");
        animator.ResetTrigger(AnimationNames.TURN);
    }

    /// <summary>
    /// Undoes an attack by putting the spline back under this object, then returns to startPosition
    /// and restarts either the walk or the wait. Default facing is restored before InitFacing, so
    /// the turn toward the mooseman starts from the default rather than from the pre-death state.
    /// </summary>
    private void ResetWolf() {
        spline.SetParent(transform, true);
        spline.transform.localPosition = Vector3.zero;
        transform.position = startPosition.position;
        Stop();
        if (startWalking) {
            // Clears leftover triggers before Walk is set.
            ResetAllTriggers();
            StartWalk();
        } else {
            animator.SetTrigger(AnimationNames.WAIT);
        }
        GetComponent<WolfSplineAttack>().ResetAttack();
        ResetFacing();
        ResetTriggers();
        InitFacing();
    }

    public void Stop() {
        rigidbody.velocity = Vector2.zero;
        // currentSpeed must be zeroed too, or Update would reapply it on the next frame.
        currentSpeed = 0.0f;
    }

    private void ResetTriggers() {
        walkTrigger.ResetTrigger();
        attackTrigger.ResetTrigger();
    }

    public void ResetFacing() {
        facing = defaultFacing;
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(defaultScaleX, scale.y, scale.z);
    }

    public bool FacingLeft() {
        return transform.localScale.x < 0;
    }

    public void StopZombie() {
        rigidbody.velocity = Vector2.zero;
        currentSpeed = 0;
    }

    public void SetZeroSpeed() {
        currentSpeed = 0.0f;
    }

    public void SetRegularSpeed() {
        currentSpeed = speed;
    }

    public void StartWalk() {
        if(freeze) {
            return;
        }
        SetRegularSpeed();
        animator.SetTrigger("Walk");
    }

    public void TurnAround() {
        animator.SetTrigger(AnimationNames.TURN);
        // The animator trigger is set on every call, but facing flips at most once per
        // turnAroundDelay unless forceChase is set. With a delay of 1.5 and elapsed at 0.8, only
        // the trigger changes.
        if (elapsed < turnAroundDelay && !forceChase) {
            return;
        }
        elapsed = 0;
        facing = facing * (-1);
    }

    public void Flip() {
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(scale.x * -1, scale.y, scale.z);
    }
    
    void Update() {
        if (!splineAttack.collided || freeze) {
            return;
        }

        // Checks the bound on the side the sprite faces. While past it, TurnAround runs each frame
        // and the delay keeps facing from flipping straight back.
        if (transform.localScale.x < 0) {
            if (transform.position.x <= zombieRoamingArea.LeftBoundX()) {
                TurnAround();
            }
        } else {
            if (transform.position.x >= zombieRoamingArea.RightBoundX()) {
                TurnAround();
            }
        }
        elapsed += Time.deltaTime;
        // Only x is set; y is kept from the body.
        rigidbody.velocity = new Vector2(currentSpeed * facing, rigidbody.velocity.y);
    }
}
