/*
 * While entered, sets the volume by lerping startVol to endVol with the normalizer value, which
 * Mathf.Lerp clamps to 0..1.
 */
using UnityEngine;

public class AudioVolumeFromPosition : MonoBehaviour
{

		public float startVol;
		public float endVol;
		public AudioSource audio;
		PositionValueNormalizer positionValueNormalizer;

		void Start ()
		{
				positionValueNormalizer = GetComponent<PositionValueNormalizer> ();
		}

		void Update ()
		{
				if (positionValueNormalizer.entered) {
						audio.volume = Mathf.Lerp (startVol, endVol, positionValueNormalizer.value);
				}
		}
}
