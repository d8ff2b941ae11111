using UnityEngine;

/// <summary>
/// GameManager finds this by type and destroys its object when the game launches.
/// </summary>
public class TitleScreenMarker : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
