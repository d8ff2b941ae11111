/*
 * A behavior tree condition that succeeds when the Mooseman is inside the roaming area, on the
 * side the Ort faces, and moving horizontally faster than moosemanSpeedThreshold.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskDescription("Check to see if the Mooseman is within sight of the agent.")]
[TaskCategory("Ort")]
public class OrtCanSeeMooseman : Conditional {
    public Transform ort;
    public ZombieRoamingArea zombieRoamingArea;
    public float moosemanSpeedThreshold;

    public override TaskStatus OnUpdate() {
        if (SeesMooseman()) {
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }


    private bool SeesMooseman() {
        return zombieRoamingArea.entered && CanBeSeen() && Mathf.Abs(SingletonBehaviour<MoosemanMarker>.Instance.Rigidbody.velocity.x) > moosemanSpeedThreshold;
    }

    protected bool CanBeSeen() {
        MoosemanMarker marker = SingletonBehaviour<MoosemanMarker>.Instance;
        // Facing right needs the Mooseman more than 0.8 units right of the Ort, while facing left
        // needs him anywhere to its left; e.g. an Ort at x 5 facing right sees him at 5.9 but not
        // at 5.5.
        return marker.transform.position.x > ort.position.x + 0.8f && !FacingLeft() || marker.transform.position.x < ort.position.x && FacingLeft();
    }

    private bool FacingLeft() {
        // A negative x scale is taken as facing left.
        return ort.localScale.x < 0;
    }
}
