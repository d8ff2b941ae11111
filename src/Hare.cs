/*
 * Runs a hare along x against its facing sign, stops it at a computed target, and lets a hungry
 * Vorsa eat it once it is close enough. HareTrigger calls ImmediateDecide then Run; Run fixes the
 * target and starts the run animation, and Update drives velocity until the target is passed. Stop
 * switches to a slower stopping phase, and DecideNextDirection ends it and plays Turn when the
 * hare should face the other way. trigger.triggered stays set during an accepted run and is
 * cleared when a run is refused or finished.
 */
using UnityEngine;


public class Hare : MonoBehaviour {
    public float speed;
    public float stoppingSpeed;
    public float distance;
    public HareTrigger trigger;
    public Transform leftBound;
    public Transform rightBoud;

    private Animator animator;
    private float dir;
    private Rigidbody2D rigidbody2d;

    private bool running;
    private bool stopping;
    public float targetX;
    public float vorsaDistanceTolerance = 1.0f;
    public float deathToleranceX;

    void Start() {
        animator = GetComponent<Animator>();
        // dir mirrors the sign of the x scale; Flip keeps the two in step.
        dir = Mathf.Sign(transform.localScale.x);
        rigidbody2d = GetComponent<Rigidbody2D>();
    }

    public void Run(float coeff) {
        trigger.triggered = true;
        // The hare moves against dir: with dir 1, distance 4 and coeff 1 from x 10, the target is
        // 6.
        targetX = transform.position.x + dir * distance * (-1) * coeff;
        float vorsaX = Vorsa.Instance.transform.position.x;
        // The target is kept at or left of Vorsa, and a target within vorsaDistanceTolerance left
        // of Vorsa is snapped onto Vorsa's x.
        if (targetX > vorsaX) {
            targetX = vorsaX;
        }

        if (targetX > vorsaX - vorsaDistanceTolerance) {
            targetX = vorsaX;
        }

        // A target outside the bounds cancels the run and clears the trigger flag, so no motion or
        // animation starts.
        if (targetX < leftBound.position.x || targetX > rightBoud.position.x) {
            trigger.triggered = false;
            return;
        }


        running = true;

        animator.SetTrigger("Run");
    }

    public void Stop() {
        running = false;
        stopping = true;
        animator.SetTrigger("Stop");
    }

    public void Turn() {
        animator.SetTrigger(AnimationNames.TURN);
    }

    public void Flip() {
        Vector3 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
        dir = Mathf.Sign(localScale.x);
    }

    public void ImmediateDecide() {
        float moosemanX = MoosemanMarker.Instance.transform.position.x;
        // With the force field on, the hare is flipped so that its next run, which goes against
        // dir, leads away from the Mooseman; otherwise it leads toward him. Equal x flips nothing.
        if (MoosemanForceFieldController.Instance.ForceFieldActivated) {
            if (transform.position.x < moosemanX && dir < 0) {
                Flip();
            } else if (transform.position.x > moosemanX && dir > 0) {
                Flip();
            }
        } else {
            if (transform.position.x < moosemanX && dir > 0) {
                Flip();
            } else if (transform.position.x > moosemanX && dir < 0) {
                Flip();
            }
        }
    }

    public void DecideNextDirection() {
        stopping = false;
        // Velocity is zeroed here because Update stops driving it once stopping is false.
        rigidbody2d.velocity = Vector2.zero;
        float moosemanX = MoosemanMarker.Instance.transform.position.x;
        // Same choice as ImmediateDecide, but it plays the Turn animation instead of flipping the
        // scale directly.
        if (MoosemanForceFieldController.Instance.ForceFieldActivated) {
            if (transform.position.x < moosemanX && dir < 0) {
                Turn();
            } else if (transform.position.x > moosemanX && dir > 0) {
                Turn();
            }
        } else {
            if (transform.position.x < moosemanX && dir > 0) {
                Turn();
            } else if (transform.position.x > moosemanX && dir < 0) {
                Turn();
            }
        }
        trigger.triggered = false;
    }

    // Update is called once per frame
    void Update() {
        if (running) {
            // While running, the hare also gets a constant downward y velocity of -1.
            rigidbody2d.velocity = new Vector2(speed * dir * (-1), -1);

            // Passing the target in the direction of travel ends the run; e.g. with dir 1 the hare
            // moves left and stops once x < targetX.
            if (dir < 0 && transform.position.x > targetX || dir > 0 && transform.position.x < targetX) {
                Stop();
            }
        }
        if (stopping) {
            // The stopping phase keeps the same heading at stoppingSpeed with no y velocity until
            // DecideNextDirection clears it.
            rigidbody2d.velocity = new Vector2(stoppingSpeed * dir * (-1), 0);
        }


        // Checked every frame in any state, so a hungry Vorsa eats the hare whenever its x is at
        // least Vorsa's x minus deathToleranceX.
        if (transform.position.x + deathToleranceX >= Vorsa.Instance.transform.position.x && Vorsa.Instance.IsHungry) {
            Vorsa.Instance.EatHare(this.gameObject);
        }

        
    }
}
