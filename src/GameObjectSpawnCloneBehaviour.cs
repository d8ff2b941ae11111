/*
 * Keeps an inactive spare copy of prototype. Each MoosemanDeath action destroys prototype,
 * activates the spare and has the spare's own behaviour make the next copy and subscribe, so every
 * death swaps in a fresh instance.
 */
using UnityEngine;

public class GameObjectSpawnCloneBehaviour : MonoBehaviour {

	public GameObject prototype;
	GameObject clone;

	bool first = true;

	// Use this for initialization
	void Start () {

		// The spare's behaviour gets Clone called before its Start runs, so first is already false
		// and it won't clone or subscribe twice.
		if (first && prototype != null) {
            Clone();
			SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(Reinstantiate);
		}
	}

	public void Clone() {
		first = false;
		// The copy keeps the prototype's position, rotation, name and parent, and stays inactive
		// until needed.
		clone = Instantiate(prototype, prototype.transform.position, prototype.transform.rotation);
		clone.name = prototype.name;
		clone.transform.SetParent(prototype.transform.parent);
		clone.SetActive(false);
	}

	public void Reinstantiate () {
		DestroyChudImmediate();
	}

	public void DestroyChudImmediate() {
		Destroy(prototype);
		// Unsubscribes before handing over, so only the newest behaviour answers the next death.
		SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(Reinstantiate);
		clone.SetActive(true);
		GameObjectSpawnCloneBehaviour spawnBehaviour = clone.GetComponentInChildren<GameObjectSpawnCloneBehaviour>();
		spawnBehaviour.Clone();
		SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(spawnBehaviour.Reinstantiate);
	}

}
