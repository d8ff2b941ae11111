using UnityEngine;

public class HairSpirit : MonoBehaviour {
    public Transform startPosition;
}
