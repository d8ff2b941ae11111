/*
 * Every frame while entered, pins the SmoothCamera2D singleton to its right or left position,
 * chosen by forceRight.
 */
using UnityEngine;

public class CameraPositionEnforcer : DoubleEndedTriggerBehaviour {
	public bool forceRight;

	void Update() {
		if (entered) {
			if (forceRight) {
				SingletonBehaviour<SmoothCamera2D>.Instance.RightPosition ();
			} else {
				SingletonBehaviour<SmoothCamera2D>.Instance.LeftPosition ();
			}
		}
	}
}
