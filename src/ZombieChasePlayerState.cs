/*
 * Chase state. On entry it plays a sound and the chase transition animation. Each frame it keeps
 * that animation going, arms the kill spawn after killDelay and turns toward the mooseman. Once he
 * is lost, it hands back to roaming. Leaving the state hides the kill spawn and halts the zombie.
 */
using UnityEngine;

public class ZombieChasePlayerState : ZombieStateBase {
    public KillSpawn killSpawn;
    public float chaseDistance;
    public float minChaseTime;
    public float killDelay;

    public AudioSource killSound;

    private float elapsed;

    private void OnEnable() {
        elapsed = 0.0f;
        killSound.Play();
        Animator.Play(AnimationNames.CHASE_PLAYER_TRANSITION, 0);
    }

    public void ExitChaseOnKill() {
        Zsm.ChangeState<ZombieRoamingState>();
    }

    private void OnDisable() {
        killSpawn.gameObject.SetActive(false);
        ZombieWalk.StopZombie();        
    }

    private bool ForcedChase() {
        return ZombieWalk.forceChase && !MoosemanDeath.Instance.immuneToDeath;
    }

    private void CheckAnimation() {
        // Replays the transition only when neither chase animation is current, so a running one is
        // not restarted.
        if (!Animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.CHASE_PLAYER_TRANSITION)) {
            if (!Animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.CHASE_PLAYER)) {
                Animator.Play(AnimationNames.CHASE_PLAYER_TRANSITION, 0);
            }
        }
    }

    private void Update() {
        CheckAnimation();
        elapsed += Time.deltaTime;
        ActivateDeathCollider();

        float zombieX = ZombieWalk.transform.position.x;
        float moosemanX = mooseman.transform.position.x;

        // A forced chase without immunity keeps chasing even after the mooseman is lost.
        if (LostMooseman(zombieX, moosemanX) && !ForcedChase()) {
            Zsm.ChangeState<ZombieRoamingState>();
            return;
        }
        FaceTowardsPlayer(zombieX, moosemanX);

        // Forced chases leave the camera alone.
        if (ZombieWalk.forceChase) {
            return;
        }
        if (ZombieWalk.FacingLeft()) {
            SmoothCamera2D.Instance.LeftPosition();
        } else {
            SmoothCamera2D.Instance.RightPosition();
        }
    }

    private void ActivateDeathCollider() {
        if (elapsed > killDelay && !killSpawn.isActiveAndEnabled) {
            killSpawn.gameObject.SetActive(true);
        }
    }

    private bool LostMooseman(float zombieX, float moosemanX) {
        // Lost means too far away or not in front, but only after minChaseTime. With chaseDistance
        // 6 and minChaseTime 1, a gap of 7 at 1.2 seconds ends the chase.
        return (Mathf.Abs(zombieX - moosemanX) > chaseDistance || !CanBeSeen()) && elapsed > minChaseTime;
    }

    private void SwitchToRoaming(float zombieX, float moosemanX) {
    }

    private void FaceTowardsPlayer(float zombieX, float moosemanX) {
        // Turns when the mooseman is level with or behind the zombie.
        if (ZombieWalk.FacingLeft()) {
            if (zombieX <= mooseman.transform.position.x) {
                ZombieWalk.TurnAround();
            }
        } else {
            if (zombieX >= mooseman.transform.position.x) {
                ZombieWalk.TurnAround();
            }
        }
    }
}
