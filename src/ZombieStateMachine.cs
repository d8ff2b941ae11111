/*
 * Registers the four zombie states with the base state machine on Start.
 */
using UnityEngine;

public class ZombieStateMachine : MonoBehaviourStateMachine {
    private void Start() {
        Add<ZombieRoamingState>();
        Add<ZombieReturnState>();
        Add<ZombieChasePlayerState>();
        Add<ZombieTurnAroundState>();
    }
}
