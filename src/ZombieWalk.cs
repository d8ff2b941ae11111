/*
 * Patrols a ZombieRoamingArea: each frame sets horizontal velocity to currentSpeed times facing,
 * keeps the vertical velocity, and turns around at the area's bounds. The speed setters switch
 * currentSpeed between zero, regular and attack values. TurnAround is rate-limited by
 * turnAroundDelay unless forceChase is set.
 */
using UnityEngine;

public class ZombieWalk : MonoBehaviour {

	public float speed;
	public float attackSpeed;
	public bool forceChase;
	[ReadOnly]
	public float currentSpeed;
	public int facing = 1;
	public float turnAroundDelay = 1.5f;
	public ZombieRoamingArea zombieRoamingArea;

	private Rigidbody2D rigidbody;
	private int defaultFacing;
	private float defaultScaleX;
	private float elapsed;

	// Use this for initialization
	void Start () {
		rigidbody = GetComponent<Rigidbody2D>();
		// Captured so ResetFacing can restore the starting direction and scale sign.
		defaultFacing = facing;
		defaultScaleX = transform.localScale.x;

	}

	public void ResetFacing() {
		facing = defaultFacing;
		Vector3 scale = transform.localScale;
		transform.localScale = new Vector3(defaultScaleX, scale.y, scale.z);
	}

	/// <summary>
	/// Reads direction from the scale sign, which TurnAround flips together with facing.
	/// </summary>
	public bool FacingLeft() {
		return transform.localScale.x < 0;
	}

	public void StopZombie() {
		rigidbody.velocity = Vector2.zero;
		currentSpeed = 0f;
	}

	public void SetZeroSpeed() {
		currentSpeed = 0f;
	}

	public void SetRegularSpeed() {
		currentSpeed = speed;
	}

	public void SetAttackSpeed() {
		currentSpeed = attackSpeed;
	}

	public void TurnAround() {
		// Example with delay 1.5: past a bound 1 s after the last turn, calls are ignored each
		// frame until elapsed reaches 1.5, then it flips.
		if (elapsed < turnAroundDelay
			&& !forceChase) {
			return;
		}

		elapsed = 0;

		facing *= -1;
		Vector3 scale = transform.localScale;
		transform.localScale = new Vector3(scale.x * -1, scale.y, scale.z);
	}

	void Update() {

		// Negative x scale means facing left, so only the bound ahead is checked.
		if (transform.localScale.x < 0) {
			//left facing
			if (transform.position.x <= zombieRoamingArea.LeftBoundX()) {
				TurnAround();
			}
		} else {
			if (transform.position.x >= zombieRoamingArea.RightBoundX()) {
				TurnAround();
			}
		}


		// Advanced after the boundary check, so a turn made this frame starts counting from zero
		// next frame.
		elapsed += Time.deltaTime;

		// Writes only x, so gravity and other vertical forces still act.
		rigidbody.velocity = new Vector2 (currentSpeed * facing, rigidbody.velocity.y);
	}

}
