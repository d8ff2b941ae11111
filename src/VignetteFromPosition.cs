/*
 * While the normalizer's entered flag is set, drives the main camera's vignette intensity from
 * minVignette to maxVignette by the normalizer value; afterwards the last intensity stays.
 */
using UnityEngine;

public class VignetteFromPosition : MonoBehaviour {
	
	public float minVignette;
    public float maxVignette;

    private UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration vignette;

    private PositionValueNormalizer valueNormalizer;
    
    // Use this for initialization
    void Start () {
        vignette = Camera.main.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
        valueNormalizer = GetComponent<PositionValueNormalizer>();
    }
    
    // Update is called once per frame
    void Update () {
        if(valueNormalizer.entered) {
            // With min 0.1, max 0.5 and value 0.5, intensity becomes 0.3.
            vignette.intensity = Mathf.Lerp(minVignette, maxVignette, valueNormalizer.value);
        }
    }
}
