/*
 * Turn state: triggers the turn animation at turnSpeed, halts the zombie, and switches to chase if
 * it sees the mooseman. Its public methods turn the zombie and return it to roaming.
 */
using UnityEngine;

public class ZombieTurnAroundState : ZombieStateBase {
    public float turnSpeed = 2;
    private void OnEnable() {
        Animator.SetTrigger(AnimationNames.TURN);
        Animator.SetFloat(AnimationNames.TURN_SPEED, turnSpeed);
        ZombieWalk.StopZombie();
    }

    public void TurnStateTurnAround() {
        ZombieWalk.TurnAround();
    }

    public void TurnStateToRoaming() {
        Zsm.ChangeState<ZombieRoamingState>();
    }

    private void Update() {
        if (SeesMooseman()) {
            Zsm.ChangeState<ZombieChasePlayerState>();
        }
    }
}
