/*
 * Roaming state: sets Wait, turns at the area bounds and starts a chase once it sees the mooseman.
 */
using UnityEngine;

public class ZombieRoamingState : ZombieStateBase {
    public float minRoamingTime;

    private float elapsed;

    private void OnEnable() {
        Animator.SetTrigger(AnimationNames.WAIT);
        elapsed = 0;
    }

    private void Update() {
        elapsed += Time.deltaTime;
        float zombieX = zombie.transform.position.x;
        if (ZombieWalk.FacingLeft()) {
            // The bound checked follows the direction the sprite faces.
            if (zombieX <= zombieRoamingArea.LeftBoundX()) {
                Zsm.ChangeState<ZombieTurnAroundState>();
            }
        } else {
            if (zombieX >= zombieRoamingArea.RightBoundX()) {
                Zsm.ChangeState<ZombieTurnAroundState>();
            }
        }
        // Normal sighting waits for minRoamingTime. A forced chase without immunity needs only the
        // mooseman in front.
        if ((SeesMooseman() && elapsed > minRoamingTime) || 
            (CanBeSeen() && ZombieWalk.forceChase && !MoosemanDeath.Instance.immuneToDeath)) {
            Zsm.ChangeState<ZombieChasePlayerState>();
        }
    }
}
