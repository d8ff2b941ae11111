/*
 * Lets an animation drive the camera through its public fields. SetPointOfInterest retargets the
 * smooth camera by index into pointsOfInterest. Each frame a nonzero cameraSize pushes size,
 * damping and vignette intensity.
 */
using UnityEngine;

public class CaveOshWayRitualCameraAnimationProxy : MonoBehaviour {
	public float cameraSize;
	public Transform[] pointsOfInterest;
	public float vignetteAmount;
	public float cameraDampTime;
    private UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration vignette;
	// Use this for initialization
	void Start () {
		vignette = UnityEngine.Object.FindObjectOfType<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
	}
	

	public void SetPointOfInterest(int id) {
		SingletonBehaviour<SmoothCamera2D>.Instance.target = pointsOfInterest[id];
	}

	// Update is called once per frame
	void Update () {
		// A cameraSize of zero leaves all three settings untouched until an animation sets a size.
		if(cameraSize != 0) {
			Camera.main.orthographicSize = cameraSize;
			SingletonBehaviour<SmoothCamera2D>.Instance.dampTime = cameraDampTime;
			vignette.intensity = vignetteAmount;
		}
	}
}
