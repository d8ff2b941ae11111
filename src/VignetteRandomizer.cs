using UnityEngine;

public class VignetteRandomizer : MonoBehaviour {

	public float minVignette;
	public float maxVignette;

	private UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration vignette;
	
	// Use this for initialization
	void Start () {
		vignette = GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
		
	}
	
	// Update is called once per frame
	void Update () {
		// A new random intensity every frame, on this object's own vignette component.
		vignette.intensity =UnityEngine.Random.Range(minVignette, maxVignette);
	}
}
