/*
 * While entered, sets target's local y by lerping startY to endY with pvn.value; x and z are kept.
 */
using UnityEngine;

public class GameObjectLocalPositionFromPosition : PVNBehaviour {

	public GameObject target;
	public float startY;
	public float endY;

	protected override void Interpolation() {
        if (pvn.entered) {
            Vector3 position = target.transform.localPosition;        
            position.y = Mathf.Lerp(startY, endY, pvn.value);
            target.transform.localPosition = position;
        }
	}
}
