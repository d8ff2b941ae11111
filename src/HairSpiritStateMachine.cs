/*
 * Registers the five hair spirit states with the base state machine when the component starts.
 */
using UnityEngine;

public class HairSpiritStateMachine : MonoBehaviourStateMachine {
    void Start() {
        Add<HairSpiritReturnHomeState>();
        Add<HairSpiritWaitPlayerState>();
        Add<HairSpiritChasePlayerState>();
        Add<HairSpiritEatHairState>();
        Add<HairSpiritDeadState>();
    }

}
