using UnityEngine;

public class BearLeap : MonoBehaviour {
    public GameObject bear;
    public Animator animator;

    public void EnableBear() {
        bear.SetActive(true);
        animator.SetTrigger("Leap");
    }
}
