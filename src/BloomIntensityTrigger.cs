/*
 * While entered, lerps bloom intensity from start to end by the normalizer value and passes it to
 * CameraSpiritWorld.SetBloom.
 */
using UnityEngine;

/// <summary>
/// Guarantees that Start's GetComponent call finds a normalizer.
/// </summary>
[RequireComponent(typeof(PositionValueNormalizer))]
public class BloomIntensityTrigger : MonoBehaviour {

	public CameraSpiritWorld csw;
	public float start;
	public float end;

	PositionValueNormalizer positionValueNormalizer;

	void Start () {
		positionValueNormalizer = GetComponent<PositionValueNormalizer>();
	}
	
	void Update () {
		if (positionValueNormalizer.entered) {
			float intensity = Mathf.Lerp(start, end, positionValueNormalizer.value);
			csw.SetBloom(intensity);
		}
	}
}
