using UnityEngine;

public class HairSpiritDeadState : MonoBehaviour {
    public HairSpirit hairSpirit;
    public HairSpiritMovement hairSpiritMovement;
    public Animator animator;

    private void OnEnable() {
        Debug.Log("Dead state");
        hairSpiritMovement.SetTarget(hairSpirit.transform.position);
        animator.Play(AnimationNames.DEATH, 0);
    }
}
