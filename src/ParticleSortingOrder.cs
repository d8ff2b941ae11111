using UnityEngine;

public class ParticleSortingOrder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystemRenderer sprite =GetComponent<ParticleSystemRenderer>();
		// Puts these particles on the BG sorting layer at order 82, once at start.
		sprite.sortingLayerName = "BG";
		sprite.sortingOrder = 82;
	}
}
