/*
 * Marks an Ort collider and points to the root object that the pool deactivates and recycles.
 */
using UnityEngine;

public class OrtSlowWalker : MonoBehaviour {
    public GameObject root;
}
