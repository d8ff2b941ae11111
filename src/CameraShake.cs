/*
 * Drives screen shake through SmoothCamera2D. Shake sets a countdown equal to the intensity, and
 * while the countdown is positive each LateUpdate sends a random 2D offset to the camera and
 * subtracts shakeDecay. Once the countdown runs out, LateUpdate clears the offset and stops device
 * vibration, and it repeats this on every idle frame.
 */
using System;
using UnityEngine;

public class CameraShake : SingletonBehaviour<CameraShake> {
	public bool twoDimentional;
	
	private Vector3 originPosition;
	private Vector3 originRotation;
	private float shakeTime;
	public float shakeDecay = 0.002f;
	public float shakeIntensity = 0.3f;
	public float randomCoeff = 0.2f;

	void Start () {
		shakeTime = 0f;
	}

	void LateUpdate () {
		// The countdown drops by shakeDecay per frame, not per second: with the defaults of 0.3
		// and 0.002, a shake lasts 150 frames.
		if (shakeTime > 0) {

			// The offset length is at most shakeIntensity, and zeroing z keeps the movement on the
			// screen plane.
			var shakeOffset = UnityEngine.Random.insideUnitSphere * shakeIntensity;
			shakeOffset.z = 0f;
			SingletonBehaviour<SmoothCamera2D>.Instance.SetShakeOffset(shakeOffset);

			shakeTime -= shakeDecay;
		} else {
			SingletonBehaviour<SmoothCamera2D>.Instance.SetShakeOffset(Vector3.zero);
			SingletonBehaviour<DeviceVibration>.Instance.StopVibration();
		}
	}

	Vector3 CalcShakeVector() {
		float x = originRotation.x + UnityEngine.Random.Range 
			(-shakeTime, shakeTime) * randomCoeff;
		float y = originRotation.y + UnityEngine.Random.Range 
			(-shakeTime, shakeTime) * randomCoeff;
		float z = originRotation.z + UnityEngine.Random.Range 
			(-shakeTime, shakeTime) * randomCoeff;

		if (twoDimentional) {
			x = 0;
			y = 0;
		}

		return new Vector3 (x, y, z);
	}

	void Stop () {
		transform.rotation = Quaternion.Euler (originRotation);
	}

	/// <summary>
	/// Overwrites the stored intensity and decay, so later parameterless shakes use them too; this
	/// overload starts the countdown without vibrating.
	/// </summary>
	public void Shake(float shakeIntensity, float shakeDecay) {
		this.shakeIntensity = shakeIntensity;
		this.shakeDecay = shakeDecay;
		this.shakeTime = shakeIntensity;
	}

	/// <summary>
	/// Starts a shake with the current settings and also triggers device vibration.
	/// </summary>
	public void Shake () {
		SingletonBehaviour<DeviceVibration>.Instance.Vibrate();
		originPosition = transform.position;
		originRotation = transform.rotation.eulerAngles;
		shakeTime = shakeIntensity;
	}
}
