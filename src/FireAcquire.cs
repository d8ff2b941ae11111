/*
 * Coordinates a scripted sequence. Its public steps stop and disable the player controller, fire
 * the player's shot-up animation triggers, activate a group of objects, retarget the camera, play
 * a level-exit transition and start loading the next level asynchronously. Once loading has begun,
 * OnGUI lowers music and ambient volume in step with load progress.
 */
using UnityEngine;
using System.Collections;

public class FireAcquire : MonoBehaviour {
	public bool startCameraTransition;
	public float cameraOffsetX;
	public float cameraOffsetY;
	public float cameraSize;
	public GameObject moosemen;
	public string levelName;
	
	public Animator transitionEffect;
	public Animator moosemanAnimator;

	public Transform newTarget;

	public AudioSource music;
	public AudioSource ambient;
	public AudioSource effect;

	private AsyncOperation asyncOperation;

	private float musicInitialVol;
	private float ambientInitialVol;

	public void StartAcquire() {
		effect.Play();
		moosemanAnimator.SetTrigger ("PeraShotUpPrepare");
		SingletonBehaviour<MoosmanController>.Instance.Stop();
		SingletonBehaviour<MoosmanController>.Instance.enabled = false;
	}

	public void PlayPeraShotUp() {
		moosemanAnimator.SetTrigger ("PeraShotUp");
	}

	public void ReleaseArrow() {
		moosemanAnimator.SetTrigger ("PeraShotUpRelease");
	}

	public void ActivateMoosemen() {
		moosemen.SetActive (true);
	}

	public void SetNewCameraTarget() {
		SingletonBehaviour<SmoothCamera2D>.Instance.target = newTarget;
	}

	public void PlayLevelExitAnimtation() {
		transitionEffect.Play (AnimationNames.LEVEL_EXIT, 0);
	}

	public void StartLevelLoad() {
		// Volumes are captured before the load begins, and OnGUI scales from them, so they are
		// already set when asyncOperation becomes non-null.
		musicInitialVol = music.volume;
		ambientInitialVol = ambient.volume;
		StartCoroutine (LoadLevel());
	}
	
	/// <summary>
	/// Yielding the AsyncOperation keeps the coroutine waiting until the level load completes.
	/// </summary>
	public IEnumerator LoadLevel() {
		asyncOperation = Application.LoadLevelAsync (levelName);
		yield return asyncOperation;
	}

	void OnGUI() {
		if (asyncOperation != null) {
			// For example, an initial volume of 0.8 at progress 0.25 gives 0.6.
			music.volume = musicInitialVol * (1f - asyncOperation.progress);
			ambient.volume = ambientInitialVol * (1f - asyncOperation.progress);
		}
	}
	
	void Update () {
		// While startCameraTransition is set, camera size and offsets are reapplied every frame,
		// and both sources fade by one volume unit per second, so a volume of 1 reaches 0 in about
		// a second.
		if (startCameraTransition) {
			Camera.main.orthographicSize = cameraSize;
			SingletonBehaviour<SmoothCamera2D>.Instance.xOffset = cameraOffsetX;
			SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = cameraOffsetY;

			if (ambient.volume > 0) {
				ambient.volume -= Time.deltaTime;
			}

			if (music.volume > 0) {
				music.volume -= Time.deltaTime;
			}
		}
	}
}
