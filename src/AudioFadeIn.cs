/*
 * Fades an AudioSource from its volume at first entry toward targetVol, following the sibling
 * PositionValueNormalizer's value each frame.
 */
using UnityEngine;

public class AudioFadeIn : MonoBehaviour {

	public AudioSource audioSource;
	[Range(0, 1)]
	public float targetVol = 1;
	PositionValueNormalizer positionValueNormalizer;
	float startVol;
	bool volSet;

	// Use this for initialization
	void Start () {
		positionValueNormalizer = GetComponent<PositionValueNormalizer>();
	}

	void Update() {
		if (positionValueNormalizer.entered) {
			// Captures the start volume once, so every frame lerps from the same origin instead of
			// compounding.
			if (!volSet) {
				startVol = audioSource.volume;
				volSet = true;
			}
			audioSource.volume = Mathf.Lerp(startVol, targetVol, positionValueNormalizer.value);
		}
	}
}
