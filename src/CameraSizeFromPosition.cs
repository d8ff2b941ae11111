/*
 * While the PositionValueNormalizer on this object reports entered, sets the main camera's
 * orthographic size by interpolating with its value.
 */
using UnityEngine;

public class CameraSizeFromPosition : MonoBehaviour {
	public float startSize;
	public float endSize;

	private PositionValueNormalizer positionValueNormalizer;

	void Start () {
		positionValueNormalizer = GetComponent<PositionValueNormalizer> ();
	}

	void Update () {
		if (positionValueNormalizer.entered) {
			// For example, startSize 5, endSize 8 and value 0.5 give 6.5; Mathf.Lerp clamps the
			// value to the range 0 to 1.
			Camera.main.orthographicSize = Mathf.Lerp (startSize, endSize, positionValueNormalizer.value);
		}
	}
}
