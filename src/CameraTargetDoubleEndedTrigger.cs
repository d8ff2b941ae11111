/*
 * While the player is inside, the SmoothCamera2D target and offsets are swapped for new ones, and
 * the old values come back on exit. With setOnUpdate set, the new values are written again every
 * frame while entered, overriding other writers.
 */
using UnityEngine;

public class CameraTargetDoubleEndedTrigger : DoubleEndedTriggerBehaviour
{
	public Transform newTarget;
	public float newYOffset;
	public float newXOffset = 0.5f;
	public bool setOnUpdate;

	Transform oldTarget;
	float oldYOffset;
	float oldXOffset;

	protected override void TriggerEnterAction ()
	{
        // These saved values are what ExitAction restores; a second enter before an exit
        // overwrites them with the current camera state.
        oldTarget = SingletonBehaviour<SmoothCamera2D>.Instance.target;
        oldYOffset = SingletonBehaviour<SmoothCamera2D>.Instance.yOffset;
        oldXOffset = SingletonBehaviour<SmoothCamera2D>.Instance.xOffset;

		SingletonBehaviour<SmoothCamera2D>.Instance.target = newTarget;
		SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = newYOffset;
		SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = newXOffset;
	}

	void Update ()
	{
		if (entered && setOnUpdate) {
			SingletonBehaviour<SmoothCamera2D>.Instance.target = newTarget;
			SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = newYOffset;
			SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = newXOffset;
		}
	}

	protected override void TriggerExitAction ()
	{
		ExitAction ();
	}

	void ExitAction ()
	{
        SingletonBehaviour<SmoothCamera2D>.Instance.target = oldTarget;
        SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = oldYOffset;
        SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = oldXOffset;
	}

	/// <summary>
	/// Restores the saved camera state without clearing entered, so setOnUpdate would reapply the
	/// new target on the next frame.
	/// </summary>
	public void ForceExit ()
	{
		ExitAction ();
	}
}
