/*
 * Each frame forces the scene vignette intensity to vignetteVal and moves this object onto the
 * MoosemanMarker singleton's position. EndLevel hands control to the LevelLoadTrigger on the same
 * object.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class FinalClawConverge : MonoBehaviour
{
    public float vignetteVal;
    private MoosemanMarker mooseman;
    private VignetteAndChromaticAberration vignette;

	// Use this for initialization
	void Start ()
    {
        mooseman = SingletonBehaviour<MoosemanMarker>.Instance;
        vignette = FindObjectOfType<VignetteAndChromaticAberration>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        vignette.intensity = vignetteVal;
        transform.position = mooseman.transform.position;
	}

    public void EndLevel()
    {
        // Requires a LevelLoadTrigger component on this same GameObject.
        GetComponent<LevelLoadTrigger>().LoadLevel();
    }
}
