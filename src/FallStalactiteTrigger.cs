/*
 * Shatters a falling stalactite on its first contact with the ground, the both-worlds layer or a
 * force field while triggerEnabled is set. It disables KillSpawn, starts the fade component,
 * removes the main rigidbody and throws each secondary piece with a random impulse.
 */
using UnityEngine;

public class FallStalactiteTrigger : MonoBehaviour
{
	[SerializeField]
	protected bool triggered;
	public bool triggerEnabled;

	public Rigidbody2D initialBody;
	public GameObject[] secondaryBodies;
	public FallStalactiteDisappear fallDisappear;

	private void DestroyStalactite() {
		GetComponent<KillSpawn>().enabled = false;
		fallDisappear.enabled = true;
		Destroy(initialBody);

		foreach (var goBody in secondaryBodies) {
			Rigidbody2D body = goBody.AddComponent<Rigidbody2D>();
			body.mass = 30;

			// The integer Range excludes its max, so x falls in -100..99 and y in 0..9.
			int randomX = UnityEngine.Random.Range(-100, 100);
			int randomY = UnityEngine.Random.Range(0, 10);

			body.AddForce(new Vector2(randomX, randomY), ForceMode2D.Impulse);
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D other) {

		// Set before destruction so later contacts don't add another rigidbody to each piece.
		if (!triggered) {
            if (other.gameObject.layer == Layers.GROUND || other.gameObject.layer == Layers.BOTH_WORLDS || MoosemanUtil.IsForceField(other)) {
				if(triggerEnabled) {
					// Force-field hits also play the collision effect at the stalactite's
					// position.
					if (MoosemanUtil.IsForceField(other)) {
						SingletonBehaviour<ForceFieldCollision>.Instance.Play (transform.position, true);
					}
					triggered = true;
					DestroyStalactite();
				}
			}
		}

       
	}
}
