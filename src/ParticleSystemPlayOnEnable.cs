/*
 * Plays every listed particle system each time this object is enabled.
 */
using UnityEngine;

public class ParticleSystemPlayOnEnable : MonoBehaviour {

	public ParticleSystem[] particleSystems;

	void OnEnable()
	{
		foreach (var particleSystem in particleSystems) {
			particleSystem.Play ();
		}
	}
}
