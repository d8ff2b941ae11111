/*
 * At start, puts this particle renderer on the "BG" sorting layer at fixed order 82.
 */
using UnityEngine;

public class ParticleSortingOrder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystemRenderer particleRenderer =GetComponent<ParticleSystemRenderer>();
		particleRenderer.sortingLayerName = "BG";
		particleRenderer.sortingOrder = 82;
	}
}
