/*
 * Each frame, eases interpolatedObject toward target with SmoothDamp (0.1 s smoothing per axis)
 * while entered and follow is allowed. Otherwise it eases back toward initialPos, or stays put
 * when initialPos is unset. With onlyLit set, following also needs the force field to be active.
 */
using UnityEngine;

public class GameObjectSmoothFollowTrigger : DoubleEndedTriggerBehaviour {

	public Transform target;
	public Transform initialPos;
	public GameObject interpolatedObject;
	public bool onlyLit;

	/// <summary>
	/// One velocity is shared by both destinations, so switching between target and initialPos
	/// keeps motion continuous.
	/// </summary>
	Vector3 velocity;

	void Update() {
		// Leaves the object untouched while time is stopped.
		if (Time.timeScale == 0){
			return;
		}

		Vector3 position = interpolatedObject.transform.position;
		Vector3 newPosition = position;

		if (entered && CanBeFollowed()) {

			newPosition.x = Mathf.SmoothDamp(position.x, target.position.x, ref velocity.x, 0.1f);
			newPosition.y = Mathf.SmoothDamp(position.y, target.position.y, ref velocity.y, 0.1f);
			newPosition.z = Mathf.SmoothDamp(position.z, target.position.z, ref velocity.z, 0.1f);

		} else if(initialPos != null) {

			newPosition.x = Mathf.SmoothDamp(position.x, initialPos.position.x, ref velocity.x, 0.1f);
			newPosition.y = Mathf.SmoothDamp(position.y, initialPos.position.y, ref velocity.y, 0.1f);
			newPosition.z = Mathf.SmoothDamp(position.z, initialPos.position.z, ref velocity.z, 0.1f);

		}

		// Drops the frame's result rather than writing a NaN position; only z is checked.
		if (float.IsNaN(newPosition.z)){
			return;
		}

		interpolatedObject.transform.position = newPosition;
	}

	private bool CanBeFollowed() {
		return !onlyLit || SingletonBehaviour<MoosemanForceFieldController>.Instance.ForceFieldActivated;
	}
}
