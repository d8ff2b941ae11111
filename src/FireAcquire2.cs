/*
 * Runs a ritual cutscene at a flame. StartRitual locks player movement and the force field,
 * triggers the ritual animation and enters the spirit world with re-entry blocked. EndRitual
 * reverses these, allows force-field use, shows a hint and destroys this object. The camera target
 * switches between the flame and the player, and while their flags are set, Update reapplies
 * camera framing and a sprite colour every frame.
 */
using UnityEngine;

public class FireAcquire2 : MonoBehaviour {
	public bool startCameraTransition;
	public bool startFireColorTransition;
	public float cameraOffsetX;
	public float cameraOffsetY;
	public float cameraSize;

	public Animator moosemanAnimator;
	public Transform mooseman;
	public Transform flame;

	public SpriteRenderer sprite;

	public Color color = Color.white;

	public GameObject hint;

	public GameObject cameraSizeEnforcer;

	public AudioSource audio;

	public void StartRitual() {
		// If the player is more than 20 units to the right, the ritual is skipped: its audio stops
		// and the parent object is deactivated.
		if (SingletonBehaviour<MoosmanController>.Instance.transform.position.x > this.transform.position.x + 20) {
			audio.Stop ();
			transform.parent.gameObject.SetActive (false);
			return;
		}
		cameraSizeEnforcer.SetActive (false);
		SingletonBehaviour<MoosmanController>.Instance.enabled = false;
		SingletonBehaviour<MoosemanForceFieldController>.Instance.enabled = false;
		moosemanAnimator.SetTrigger (AnimationNames.RITUAL);
		SingletonBehaviour<MoosemanSpiritWorld>.Instance.EnterSpiritWorld ();
		// canEnter is cleared after entering, so the spirit world cannot be entered again during
		// the ritual; EndRitual sets it back.
		SingletonBehaviour<MoosemanSpiritWorld>.Instance.canEnter = false;
	}

	public void EndRitual() {
		cameraSizeEnforcer.SetActive (true);
		SingletonBehaviour<MoosemanForceFieldController>.Instance.enabled = true;
		SingletonBehaviour<MoosmanController>.Instance.enabled = true;
		moosemanAnimator.SetTrigger (AnimationNames.STOP_RITUAL);
		SingletonBehaviour<MoosemanSpiritWorld>.Instance.canEnter = true;
		SingletonBehaviour<MoosemanForceFieldController>.Instance.canBeUsed = true;
		hint.SetActive (true);
		// The object is removed only after every restore step has run, so EndRitual can complete
		// the ritual just once.
		Destroy (this.gameObject);
	}

	public void SetFlameAsTarget() {
		// Uses the same 20-unit rule as StartRitual, so a skipped ritual leaves the camera on its
		// current target.
		if (SingletonBehaviour<MoosmanController>.Instance.transform.position.x > this.transform.position.x + 20) {
			return;
		}
		SingletonBehaviour<SmoothCamera2D>.Instance.target = flame;
	}

	public void SetMoosemanAsTarget() {
		SingletonBehaviour<SmoothCamera2D>.Instance.target = mooseman;
	}

	void Update () {
		if (startCameraTransition) {
			Camera.main.orthographicSize = cameraSize;
			SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = cameraOffsetX;
			SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = cameraOffsetY;
		}

		if (startFireColorTransition) {
			sprite.color = color;
		}
	}
}
