/*
 * When any collider enters, moves the mooseman from its current position to target over climbTime
 * seconds. Starting makes its rigidbody kinematic, disables input and fires the Climb animation
 * trigger. Update lerps the position, and StopClimb restores physics and input when progress
 * reaches 1.
 */
using UnityEngine;

public class MoosemanClimbTrigger : DoubleEndedTriggerBehaviour {
	public Transform target;
	public float climbTime = 1;
	public float climbTolerance = 0.5f;
	
	private bool climbing;
	private float elapsed;
	private Vector3 startPos;
	protected override void TriggerEnterActionAnyCollider() {
		StartClimb();
		
	}
	
	private void StartClimb() {
		startPos = SingletonBehaviour<MoosemanMarker>.Instance.transform.position;
		// Aborts when the mooseman is more than climbTolerance above the trigger. With the trigger
		// at y 0 and tolerance 0.5, a start at 0.6 aborts and a start at 0.4 climbs.
		if(startPos.y-climbTolerance>transform.position.y) {
			return;
		}
		
		if(climbing)return;
		// Coming from the left while the x scale is negative calls Turn(-1) before climbing.
		if(startPos.x < transform.position.x) {
			if(SingletonBehaviour<MoosmanController>.Instance.transform.localScale.x<0) {
				SingletonBehaviour<MoosmanController>.Instance.Turn(-1);
			}
		}
		
		climbing = true;
		SingletonBehaviour<MoosemanMarker>.Instance.Rigidbody.isKinematic = true;
		MoosemanUtil.DisableInput();
		elapsed = 0;
		SingletonBehaviour<MoosemanMarker>.Instance.GetComponent<Animator>().SetTrigger("Climb");
	}
	private void StopClimb() {
		
		climbing = false;
		SingletonBehaviour<MoosemanMarker>.Instance.Rigidbody.isKinematic = false;
		MoosemanUtil.EnableInput();
	}
	
	
	// Update is called once per frame
	void Update () {
		if(climbing) {
			elapsed+=Time.deltaTime;
			// The clamp makes the lerp end exactly on target; with climbTime 1 and elapsed 0.5 the
			// mooseman is halfway.
			float progress = Mathf.Clamp01(elapsed/climbTime);
			SingletonBehaviour<MoosemanMarker>.Instance.transform.position = Vector3.Lerp(startPos,target.position,progress);			
			if(progress>=1) {
				StopClimb();
			}
		}
	}
}
