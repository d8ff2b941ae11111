/*
 * Shared base for zombie states: caches sibling components and answers whether the zombie can see
 * the mooseman.
 */
using UnityEngine;

public class ZombieStateBase : MonoBehaviour {
    /// <summary>
    /// The mooseman must move faster than 0.3 units per second on x to be noticed.
    /// </summary>
    private static float MOOSEMAN_SPEED_THRESHOLD = 0.3f;

    public ZombieRoamingArea zombieRoamingArea;
    protected MoosemanMarker mooseman;
    private ZombieWalk zombieWalk;
    protected Zombie zombie;
    private Animator animator;
    private ZombieStateMachine zsm;

    /// <summary>
    /// Lazy getters let OnEnable, which Unity calls before Start, reach these components.
    /// </summary>
    protected ZombieWalk ZombieWalk {
        get {
            if (zombieWalk == null) {
                zombieWalk = GetComponent<ZombieWalk>();
            }
            return zombieWalk;
        }
    }

    protected Animator Animator {
        get {
            if (animator == null) {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }

    protected ZombieStateMachine Zsm {
        get {
            if (zsm == null) {
                zsm = GetComponent<ZombieStateMachine>();
            }
            return zsm;
        }
    }

    void Start() {
        zombie = GetComponent<Zombie>();
        zsm = GetComponent<ZombieStateMachine>();
        mooseman = MoosemanMarker.Instance;
    }

    /// <summary>
    /// Also requires the roaming area's entered flag.
    /// </summary>
    protected bool SeesMooseman() {
        return zombieRoamingArea.entered &&
            CanBeSeen() && 
            Mathf.Abs(mooseman.Rigidbody.velocity.x) > MOOSEMAN_SPEED_THRESHOLD;
    }

    /// <summary>
    /// In front is judged by facing. A zombie at x 5 facing right sees x 8 but not x 3, and equal x
    /// is never seen.
    /// </summary>
    protected bool CanBeSeen() {
        return (mooseman.transform.position.x > zombie.transform.position.x && !ZombieWalk.FacingLeft()) ||
               (mooseman.transform.position.x < zombie.transform.position.x && ZombieWalk.FacingLeft());
    }
}
