/*
 * Disables the MoosmanController singleton component when RemoveControls is called.
 */
using UnityEngine;

public class AnimationRemoveControls : MonoBehaviour {
	public void RemoveControls() {
		SingletonBehaviour<MoosmanController>.Instance.enabled = false;
	}
}
