/*
 * Returns this bunch to the pool once its x reaches or passes either the min or the max point.
 */
using UnityEngine;

public class OrtSlowWalkerBunch : MonoBehaviour {
    public OrtSlowWalkerPool pool;
    public Transform minPoint;
    public Transform maxPoint;

    private void Update() {
        if (transform.position.x >= maxPoint.position.x || transform.position.x <= minPoint.position.x) {
            pool.PutOrt(gameObject);
        }
    }
}
