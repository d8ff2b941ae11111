/*
 * Waits waitDuration seconds and then switches to returning home; entering the trigger while
 * enabled switches to chasing instead.
 */
using UnityEngine;

public class HairSpiritWaitPlayerState : DoubleEndedTriggerBehaviour {
    public HairSpiritStateMachine stateMachine;
    public float waitDuration = 3.0f;

    private float elapsed = 0.0f;

    private void OnEnable() {
        Debug.Log("Wait player state");
        // Reset on each enable so every visit to this state waits the full duration.
        elapsed = 0.0f;
    }

    protected override void TriggerEnterAction() {
        // The trigger callback can run while this component is disabled, so only the active state
        // reacts.
        if (!enabled) {
            return;
        }
        stateMachine.ChangeState<HairSpiritChasePlayerState>();
    }

    void Update() {
        elapsed += Time.deltaTime;
        if (elapsed >= waitDuration) {
            stateMachine.ChangeState<HairSpiritReturnHomeState>();
        }
    }
}
