using UnityEngine;

public class HairSpiritEatHairState : MonoBehaviour {
    public HairSpiritStateMachine stateMachine;
    public Animator animator;
    public float eatDuration = 3.0f;

    private float elapsed = 0.0f;

    private void OnEnable() {
        Debug.Log("Eat hair state");
        elapsed = 0.0f;
        animator.Play(AnimationNames.HAIR_SPIRIT_EAT_HAIR, 0);
    }

    void Update() {
        elapsed += Time.deltaTime;
        if (elapsed >= eatDuration) {
            stateMachine.ChangeState<HairSpiritWaitPlayerState>();
        }
    }
}
