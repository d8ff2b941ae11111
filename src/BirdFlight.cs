/*
 * Moves the object at a constant per-second velocity and destroys it once it rises above
 * destructionY.
 */
using UnityEngine;

public class BirdFlight : MonoBehaviour {
	public float speedX;
	public float speedY;
	public float destructionY;
	
	void Update () {
		float deltaTime = Time.deltaTime;

		float posX = transform.position.x + speedX * deltaTime;
		float posY = transform.position.y + speedY * deltaTime;
		
		// The two-argument Vector3 sets z to 0. For example, with speedY 2, going from y 0 up to a
		// destructionY of 10 takes 5 seconds.
		transform.position = new Vector3 (posX, posY);
		
		if (transform.position.y > destructionY) {
			Destroy (this.gameObject);
		}
	}
}
