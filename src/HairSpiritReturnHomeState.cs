/*
 * Steers the hair spirit toward its start position every frame. While this state is enabled, it
 * switches to eating hair on arrival or to chasing when the trigger is entered.
 */
using UnityEngine;

public class HairSpiritReturnHomeState : DoubleEndedTriggerBehaviour {
    public HairSpirit hairSpirit;
    public HairSpiritStateMachine stateMachine;
    public HairSpiritMovement hairSpiritMovement;

    private void OnEnable() {
        Debug.Log("To return home");
    }

    protected override void TriggerEnterAction() {
        if (!enabled) {
            return;
        }
        stateMachine.ChangeState<HairSpiritChasePlayerState>();
    }

    void Update() {
        hairSpiritMovement.SetTarget(hairSpirit.startPosition.position);
        // Only x is compared, within 0.1 units, so the height at arrival does not matter.
        if (MoosemanUtil.NearlyEquals(hairSpirit.transform.position.x, hairSpirit.startPosition.position.x, 0.1f)) {
            stateMachine.ChangeState<HairSpiritEatHairState>();
        }
    }
}
