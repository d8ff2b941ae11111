/*
 * Shakes the CameraShake singleton, falling back to the parameterless Shake when both intensity
 * and decay are zero.
 */
using UnityEngine;

public class CameraShakeTrigger : TriggerBehaviour {

	public float shakeIntencity;
	public float shakeDecay;

	protected override void TriggerAction() {
		if (shakeDecay != 0 || shakeIntencity != 0) {
			SingletonBehaviour<CameraShake>.Instance.Shake(shakeIntencity, shakeDecay);
		} else {
			SingletonBehaviour<CameraShake>.Instance.Shake();
		}
	}
}
