/*
 * On start, enables the first ESCMenu found in the scene.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour {
    void Start() {
        FindObjectOfType<ESCMenu>().enabled = true;
    }
}
