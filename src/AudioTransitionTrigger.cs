/*
 * Crossfades two sources from the normalizer value while entered, e.g. value 0.25 with caps 0.8
 * and 1 gives previous 0.6, new 0.25.
 */
using UnityEngine;

public class AudioTransitionTrigger : MonoBehaviour {

	public AudioSource previousAudio;
	public float prevVolCap;
	public AudioSource newAudio;
	public float newVolCap;

	PositionValueNormalizer psv;

	void Start() {
		psv = GetComponent<PositionValueNormalizer>();
	}

	void Update () {
		if (psv.entered) {
			if (previousAudio != null) {
				previousAudio.volume = (1 - psv.value) * prevVolCap;	
			}

			if (newAudio != null) {
				newAudio.volume = psv.value * newVolCap;
			}
		}
	}
}
