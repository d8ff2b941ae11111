/*
 * Gives this grass a random wave auto-play speed between 2 and 3 at Start, so patches do not sway
 * in sync.
 */
using UnityEngine;

public class GrassWave : MonoBehaviour {

    private EasySprite_Wave grass;
	// Use this for initialization
	void Start () {
        grass = GetComponent<EasySprite_Wave>();
        grass.AutoPlaySpeedX = Random.Range(2f, 3f);
	}
}
