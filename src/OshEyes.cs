/*
 * Each frame, moves the eyes toward a local x between minPosX and maxPosX, set by the
 * PositionValueNormalizer value. y and z are zeroed when their ground flags are set and kept
 * otherwise. The move uses SmoothDamp with 0.1s smoothing, and the eyes' z rotation also follows
 * the value.
 */
using UnityEngine;

public class OshEyes : MonoBehaviour {

	public GameObject eyes;
	public float minPosX;
	public float maxPosX;

	public float minAngle;
	public float maxAngle;
	
	public bool groundY;
	public bool groundZ;

	public bool skipY;
	
	private PositionValueNormalizer psv;
	

	void Start () {
		psv = GetComponent<PositionValueNormalizer>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Linear mix: with min -1, max 1 and value 0.25 this gives -0.5.
		float x = minPosX*(1f-psv.value)+maxPosX*psv.value;
		float y = groundY ? 0f: eyes.transform.localPosition.y;
		float z = groundZ ? 0f :eyes.transform.localPosition.z;
		Vector3 targetPos = new Vector3(x, y, z);
        // Velocity starts at 0.1 every frame and the three SmoothDamp calls share it, so no
        // velocity carries over between frames.
        float currentVelocity = 0.1f;
		Vector3 newPos = new Vector3();
        newPos.x = Mathf.SmoothDamp(eyes.transform.localPosition.x, targetPos.x,ref currentVelocity, 0.1f);
		if(!skipY) {
			newPos.y = Mathf.SmoothDamp(eyes.transform.localPosition.y, targetPos.y, ref currentVelocity, 0.1f);
		} else {
            newPos.y =eyes.transform.localPosition.y;
		}
        newPos.z = Mathf.SmoothDamp(eyes.transform.localPosition.z, targetPos.z, ref currentVelocity, 0.1f);
        eyes.transform.localPosition = newPos;
		// This is minAngle plus maxAngle scaled by the value, not a lerp: min 10, max 30 and value
		// 0.5 give 25.
		float angle =  minAngle+maxAngle*psv.value;
		eyes.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
	}
}
