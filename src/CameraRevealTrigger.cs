/*
 * Scripted camera pan: on trigger it takes the camera from SmoothCamera2D, disables input and
 * optionally spirit-world entry and arrow shooting, and Update then slides the camera along x by
 * distance at cameraSpeed. On arrival it can hand the camera to newTarget, then waits targetDelay
 * seconds before TurnOff restores everything it changed. Escape (unless unscippable) or spirit
 * input or presence (when exitOnSiritWorld) ends the pan early through the same TurnOff.
 * ResetTrigger re-arms the component for another run.
 */
using UnityEngine;

public class CameraRevealTrigger : TriggerBehaviour {

	public float distance;
	public float cameraSpeed;
	public float targetDelay;
	public bool exitOnSiritWorld;
	public bool unscippable;
	public bool blockSpiritWorld;
	public bool blockArrowShot;
	public bool changeTarget;
	public Transform newTarget;

	MoosmanController moosemanController;
	MoosemanSpiritWorld moosemanSpiritWorld;
	SmoothCamera2D smoothCamera2D;
	float targetX;
	float elapsed;
	Transform oldTarget;
	float oldXOffset;

	// Use this for initialization
	void Start () {
		moosemanController = SingletonBehaviour<MoosmanController>.Instance;
		moosemanSpiritWorld = SingletonBehaviour<MoosemanSpiritWorld>.Instance;
		smoothCamera2D = SingletonBehaviour<SmoothCamera2D>.Instance;
	}

	protected override void TriggerAction ()
	{
		// A skip at trigger time only disables the component, since nothing has been changed yet
		// that TurnOff would need to restore.
		if (CanBeSkipped() || CanBeExitedOnSpirit()) {
			enabled = false;
			return;
		}

		// Saved so TurnOff can restore the camera once newTarget has taken over.
		if (changeTarget) {
			oldTarget = SingletonBehaviour<SmoothCamera2D>.Instance.target;
			oldXOffset = SingletonBehaviour<SmoothCamera2D>.Instance.xOffset;
		}

		if (blockSpiritWorld) {
			moosemanSpiritWorld.canEnter = false;
		}
		if (blockArrowShot) {
			SingletonBehaviour<PeraArrowShot>.Instance.canShoot = false;
		}
		MoosemanUtil.DisableInput();


		// Stops SmoothCamera2D moving the camera so it doesn't fight the manual panning in Update.
		SingletonBehaviour<SmoothCamera2D>.Instance.enabled = false;
		// Example: camera x 10 with distance -4 gives targetX 6, so Update pans left.
		targetX = SingletonBehaviour<SmoothCamera2D>.Instance.transform.position.x + distance;
	}

	public override void ResetTrigger ()
	{
		base.ResetTrigger();
		// Re-enables the component because both TurnOff and the trigger-time skip disable it.
		triggered = false;
		elapsed = 0;
		enabled = true;
	}


	/// <summary>
	/// Reverses each change TriggerAction made under the same flags; a new flag needs a matching
	/// restore here.
	/// </summary>
	private void TurnOff() {
		if (changeTarget) {
            SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = oldXOffset;
            SingletonBehaviour<SmoothCamera2D>.Instance.currentOffsetX = oldXOffset;
            SingletonBehaviour<SmoothCamera2D>.Instance.target = oldTarget;
		}
		
		if (blockSpiritWorld) {
			moosemanSpiritWorld.canEnter = true;
		}
		if (blockArrowShot) {
			SingletonBehaviour<PeraArrowShot>.Instance.canShoot = true;
		}
		MoosemanUtil.EnableInput();
		SingletonBehaviour<SmoothCamera2D>.Instance.enabled = true;
		enabled = false;

	}

	private bool CanBeSkipped() {
		return Input.GetKeyDown(KeyCode.Escape) && !unscippable;
	}

	private bool CanBeExitedOnSpirit() {
		return exitOnSiritWorld && (InputManager.SpiritPressed(true)|| SingletonBehaviour<MoosemanSpiritWorld>.Instance.inSpiritWorld);
	}

	void Update() {
		if (triggered) {
			Vector3 cameraPos = smoothCamera2D.transform.position;

			if (CanBeSkipped() || CanBeExitedOnSpirit()) {
				TurnOff();
				return;
			}


			// Steps by Mathf.Sign(distance) * cameraSpeed * deltaTime and may overshoot targetX by
			// one step, which the next branch then treats as arrival.
			if ((distance > 0 && cameraPos.x < targetX) || ((distance < 0 && cameraPos.x > targetX))) {
				float positionX = cameraPos.x + Mathf.Sign(distance) * cameraSpeed * Time.deltaTime;
				float positionY =  cameraPos.y;
				float positionZ = cameraPos.z;
				smoothCamera2D.transform.position = new Vector3(positionX, positionY, positionZ);
			} 
			else if ((distance > 0 && cameraPos.x >= targetX) || ((distance < 0 && cameraPos.x <= targetX))) {
				if (changeTarget) {
					// The target check makes the hand-off happen once, and re-enabling
					// SmoothCamera2D lets it follow newTarget while the delay runs.
					if (SingletonBehaviour<SmoothCamera2D>.Instance.target != newTarget) {
                        SingletonBehaviour<SmoothCamera2D>.Instance.target = newTarget;
						SingletonBehaviour<SmoothCamera2D>.Instance.enabled = true;
						SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = 0.4f ;
                        SingletonBehaviour<SmoothCamera2D>.Instance.currentOffsetX = 0.4f;
					}
				}
				
				// Counts only after arrival; with targetDelay 2, TurnOff runs two seconds after
				// reaching targetX.
				elapsed += Time.deltaTime;
				if (elapsed >= targetDelay) {
					TurnOff();
				}
			}
		}
	}


}
