/*
 * Fades an AudioSource from its volume at first entry down to silence, following the sibling
 * PositionValueNormalizer's value.
 */
using UnityEngine;

public class AudioFadeOut : MonoBehaviour {

	public AudioSource audioSource;
	PositionValueNormalizer positionValueNormalizer;
	float startVol;
	bool volSet;

	// Use this for initialization
	void Start () {
		positionValueNormalizer = GetComponent<PositionValueNormalizer>();
	}

	void Update() {
		if (positionValueNormalizer.entered) {
			// Records the start volume only once, keeping the lerp origin fixed.
			if (!volSet) {
				startVol = audioSource.volume;
				volSet = true;
			}
			audioSource.volume = Mathf.Lerp(startVol, 0, positionValueNormalizer.value);
		}
	}
}
