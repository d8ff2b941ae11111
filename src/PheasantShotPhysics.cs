/*
 * Applies an impulse to a Rigidbody2D, mirrored when the body is to the right of the player
 * marker.
 */
using UnityEngine;

public class PheasantShotPhysics : MonoBehaviour {
	public Vector2 force;
	public Rigidbody2D rb;

	void AddForce() {
		// mod is -1 when the body is right of the marker, and 1 otherwise.
		int mod = rb.transform.position.x > SingletonBehaviour<MoosemanMarker>.Instance.transform.position.x ? -1 : 1;
		rb.AddForce(force * mod, ForceMode2D.Impulse);
	}

	void Update () {
	
	}
}
