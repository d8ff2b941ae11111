using UnityEngine;

/// <summary>
/// Keeps this object on the player's position. An object with that name must exist when Start runs.
/// </summary>
public class SpiritFogFollow : MonoBehaviour {

	private GameObject target;

	void Start () {
		target = GameObject.Find(GameObjectNames.MOOSEMAN);
	}

	// Update is called once per frame
	void Update () {
		transform.position = target.transform.position;
	}
}
