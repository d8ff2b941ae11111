/*
 * Handles a missed pheasant: any contact fires the flight trigger if one is set, sets the Animator
 * trigger and removes this object.
 */
using UnityEngine;

public class PheasantMissed : MonoBehaviour {
	public Animator animator;
	public string triggerName;
	public TriggerBehaviour flightTrigger;
	public PheasantShot shotTrigger;

	void OnCollisionEnter2D() {
		if (flightTrigger != null) {
			flightTrigger.Trigger();
		}

		animator.SetTrigger (triggerName);
		Destroy (this.gameObject);
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Contact with a collider whose name matches the animated bird's own object is ignored.
		if (other.name == animator.gameObject.name) {
			return;
		}
		
		OnCollisionEnter2D ();
	}
}
