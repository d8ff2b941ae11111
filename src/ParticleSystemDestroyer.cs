/*
 * Destroys its game object once the referenced particle system has no live particles.
 */
using UnityEngine;

public class ParticleSystemDestroyer : MonoBehaviour {

	public ParticleSystem particleSystem;

	void Update()
	{
		if (!particleSystem.IsAlive ()) {
			Destroy (gameObject);
		}
	}
}
