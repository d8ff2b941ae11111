using UnityEngine;

// Contains additional physics code for The Spirit Jumper

public class SpiritJumperPhysics : MonoBehaviour {

	// Contains random jump chance
	public float jumpChance;

	// The force used in jump
	public float jumpForce;

	// This object's Rigidbody
	private Rigidbody2D rigidbody2D;

	// Mooseman's transform
	private Transform moosemanTransform;

    // If mooseman is closer, the physics jump is activated
    public float jumpTriggerDistance = 5f;
	
	void Start () {
		rigidbody2D = GetComponent<Rigidbody2D>();
		moosemanTransform = GameObject.Find(GameObjectNames.MOOSEMAN).transform;
	}

	void FixedUpdate () {

        // True once the player's x is beyond this object's x minus jumpTriggerDistance: within 5
        // units to its left, or anywhere to its right.
        if (moosemanTransform.position.x > transform.position.x - jumpTriggerDistance)
        {
            // Applied on every physics step while in range. The horizontal part is random in
            // 0..jumpForce and the upward part is always jumpForce / 2.
            rigidbody2D.AddForce(new Vector2(Random.Range(0f, 1f) * jumpForce, jumpForce / 2f));
        }
    }
}
