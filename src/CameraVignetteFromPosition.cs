/*
 * While the PositionValueNormalizer on this object reports entered, sets the scene vignette
 * intensity by lerping from startVignette to endVignette. For example, 0 to 0.4 at value 0.5 gives
 * 0.2.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class CameraVignetteFromPosition : MonoBehaviour
{
    public float startVignette,endVignette;

    private PositionValueNormalizer pvn;
    private VignetteAndChromaticAberration vignette;

    // Use this for initialization
    void Start ()
    {
        pvn = GetComponent<PositionValueNormalizer>();
        // The vignette effect is looked up anywhere in the scene, not on this object.
        vignette = FindObjectOfType<VignetteAndChromaticAberration>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(pvn.entered)
        {
            vignette.intensity = Mathf.Lerp(startVignette, endVignette, pvn.value);
        }
    }
}
