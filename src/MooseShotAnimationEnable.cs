/*
 * When a collider named ArrowTrigger enters, destroys that collider's grandparent object and
 * activates the shot animation object.
 */
using UnityEngine;

public class MooseShotAnimationEnable : MonoBehaviour
{
    public GameObject animationObject;

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.name == "ArrowTrigger") {
            Destroy(other.transform.parent.parent.gameObject);
            animationObject.SetActive(true);
        }
    }
}
