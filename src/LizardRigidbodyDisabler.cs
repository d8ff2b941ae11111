/*
 * Makes the rigidbody kinematic while the trigger is occupied and dynamic again after exit.
 */
using UnityEngine;

public class LizardRigidbodyDisabler : DoubleEndedTriggerBehaviour {
    public Rigidbody2D rigidbody;

    protected override void TriggerEnterAction() {
        rigidbody.isKinematic = true;
    }

    protected override void TriggerExitAction() {
        rigidbody.isKinematic = false;
    }
}
