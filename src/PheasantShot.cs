/*
 * Handles a hit on a pheasant. This collider follows the bird, and a touch by anything other than
 * the bird itself stops the flight, hands the bird to physics and removes both the hit and miss
 * colliders.
 */
using UnityEngine;

public class PheasantShot : MonoBehaviour {

	public Animator animator;
	public string triggerName;
	public TriggerBehaviour flightTrigger;
	public PheasantMissed missedTrigger;
	public AudioSource hitSound;
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == animator.gameObject.name) {
			return;
		}

		// For an object named ArrowTrigger, its grandparent is destroyed.
		if (other.name == "ArrowTrigger") {
			Destroy(other.transform.parent.parent.gameObject);
		}

		Shot ();
	}

	void Shot() {
		if (flightTrigger != null) {
			// Destroying the flight trigger component keeps it from firing later.
			Destroy(flightTrigger);
		}

		hitSound.Play ();
		animator.GetComponent<AudioSource> ().Stop();
		// Clearing isKinematic lets physics forces and gravity move the bird.
		animator.GetComponent<Rigidbody2D> ().isKinematic = false;
		animator.SetTrigger (triggerName);
		Destroy (this.gameObject);
		// Removing the miss object stops the miss path from also running after a hit.
		if (missedTrigger != null) {
			Destroy(missedTrigger.gameObject);
		}
	}

	void Update () {
		// Keeps this collider half a unit below the bird.
		transform.position = animator.transform.position - new Vector3 (0, 0.5f, 0);
	}
}
