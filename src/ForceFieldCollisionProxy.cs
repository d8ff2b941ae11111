/*
 * Passes both 2D collisions and trigger entries on to the assigned force-field controller's
 * Collide.
 */
using UnityEngine;

public class ForceFieldCollisionProxy : MonoBehaviour {
	
	public MoosemanForceFieldController controller;

	private void OnCollisionEnter2D(Collision2D coll) {
		controller.Collide();
	}

	private void OnTriggerEnter2D(Collider2D other) {
		controller.Collide();
	}
}
