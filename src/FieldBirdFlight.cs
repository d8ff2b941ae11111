/*
 * A bird that waits for the trigger base to fire, then plays its flight animation and chirp once
 * and flies at constant velocity until it rises above destructionY, at which point destroyedObject
 * is removed. Start fills any unset references from this object.
 */
using UnityEngine;

public class FieldBirdFlight : TriggerBehaviour {
	public float speedX;
	public float speedY;
	public float destructionY;
	public Transform body;
	public GameObject destroyedObject;
	public AudioSource chirp;
	public Animator animator;
	public bool doNotSwap;

	private bool played = false;

	void Start () {
		if (chirp == null) {
			chirp = GetComponent<AudioSource>();
		}

		if (body == null) {
			body = transform;
		}

		if (destroyedObject == null) {
			destroyedObject = gameObject;
		}

		// Flips the body horizontally when it flies right (positive speedX), unless doNotSwap is
		// set.
		if (!doNotSwap && speedX > 0) {
			Vector3 scale = body.localScale;
			body.localScale = new Vector3(-scale.x, scale.y, scale.z);
		}
	}

	void Update () {
		if (triggered) {
			// played limits the Animator trigger and chirp to a single firing, while movement
			// carries on every frame.
			if (!played) {
				if(animator != null) {
					animator.SetTrigger("Flight");
				}

				if (chirp != null) {
					chirp.Play ();
				}
				played = true;
			}
			float deltaTime = Time.deltaTime;

			float posX = body.position.x + speedX * deltaTime;
			float posY = body.position.y + speedY * deltaTime;

			// Only body moves; its z becomes 0.
			body.position = new Vector3 (posX, posY);

			if (body.position.y > destructionY) {
				Destroy (destroyedObject);
			}
		}
	}
}
