using UnityEngine;

public class HairSpiritChasePlayerState : DoubleEndedTriggerBehaviour {
    public HairSpiritStateMachine stateMachine;
    public HairSpiritMovement hairSpiritMovement;

    private void OnEnable() {
        Debug.Log("Chase player state");
    }

    protected override void TriggerExitAction() {
        if (!enabled) {
            return;
        }
        stateMachine.ChangeState<HairSpiritReturnHomeState>();
    }

    void Update() {
        hairSpiritMovement.SetTarget(MoosemanMarker.Instance.transform.position);
    }
}
