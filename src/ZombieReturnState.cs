/*
 * Component with empty Start and Update, added as a zombie state.
 */
using UnityEngine;

public class ZombieReturnState : MonoBehaviour {
    private void Start() {

    }

    private void Update() {
    }
}
