/*
 * Starts or stops an assigned particle system; if none is assigned, both calls do nothing.
 */
using UnityEngine;

public class AnimationParticleEmitter : MonoBehaviour {
	public ParticleSystem particleSystem;

	void PlayParticles() {
		if (particleSystem != null) {
			particleSystem.Play ();
		}
	}

	void StopParticles() {
		if (particleSystem != null) {
			particleSystem.Stop();
		}
	}
}
