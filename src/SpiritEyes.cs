/*
 * Plays the awake animation on trigger enter and the to-sleep animation on exit. While entered is
 * set, the eyes' local x position and z rotation follow the PositionValueNormalizer value, and the
 * eyes flip toward the mooseman's side of the collider. The whole parent object is destroyed once
 * the mooseman is more than 10 units away horizontally.
 */
using UnityEngine;

public class SpiritEyes : DoubleEndedTriggerBehaviour {

	public GameObject eyes;
	public Animator animator;
	public float minPosX;
	public float maxPosX;
	public float minAngle;
	public float maxAngle;
	
	private PositionValueNormalizer pvn;
	private BoxCollider2D boxCollider;
	
	private MoosemanMarker mooseman;

	// Use this for initialization
	void Start () {
		pvn = GetComponent<PositionValueNormalizer>();
		boxCollider = GetComponent<BoxCollider2D>();
		mooseman = SingletonBehaviour<MoosemanMarker>.Instance;
	}

	protected override void TriggerEnterAction() {
		animator.Play(AnimationNames.AWAKE, 0);
	}
	protected override void TriggerExitAction() {
		animator.Play(AnimationNames.TO_SLEEP, 0);
	}

	void Update() {
		
		// Unity destroys objects at the end of the frame, so the rest of this Update still runs.
		if(Mathf.Abs(this.transform.position.x - mooseman.transform.position.x)>10) {
			Destroy(this.transform.parent.gameObject);
		}
		if(entered) {
			SetRotation();
			
			SetPosition();	
			AdjustLocalScale();
		}
	}
	
	private void Flip() {
		Vector3 localScale = eyes.transform.localScale;
		eyes.transform.localScale = new Vector3(localScale.x*-1, localScale.y, localScale.z);
	}
	
	private void AdjustLocalScale() {
		
		// Mooseman right of the collider centre makes the eyes' x scale negative, left makes it
		// positive; exactly at the centre leaves it as it is.
		if(mooseman.transform.position.x>boxCollider.bounds.center.x) {
			if(Mathf.Sign(eyes.transform.localScale.x)>0) {
				Flip();
			}
		}
		if(mooseman.transform.position.x<boxCollider.bounds.center.x) {
			if(Mathf.Sign(eyes.transform.localScale.x)<0) {
				Flip();
			}
		}
	}
	
	private void SetPosition() {
		// Mathf.Lerp clamps the value to 0..1, so xPos stays between minPosX and maxPosX.
		float xPos = Mathf.Lerp(minPosX, maxPosX, pvn.value);
		
		float yPos = eyes.transform.localPosition.y;
		float zPos = eyes.transform.localPosition.z;
		eyes.transform.localPosition = new Vector3(xPos, yPos, zPos);
	}

	private void SetRotation() {
		// Only z changes; x and y keep their current world euler angles.
		float xAngle =eyes.transform.eulerAngles.x;
		float yAngle = eyes.transform.eulerAngles.y;
		float zAngle = Mathf.Lerp(minAngle, maxAngle, pvn.value);
		eyes.transform.rotation = Quaternion.Euler(xAngle, yAngle, zAngle);
	}
}
