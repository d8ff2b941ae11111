/*
 * When a collider named ArrowTrigger enters, activates the object assigned to the gameObject
 * field, not this component's own object.
 */
using UnityEngine;

public class PeraArrowGameObjectEnableTrigger : MonoBehaviour
{
	public GameObject gameObject;

	void OnTriggerEnter2D(Collider2D other)
    {
		if (other.name == "ArrowTrigger")
            gameObject.SetActive(true);
	}
}
