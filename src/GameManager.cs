/*
 * Moves the game from the title screen into play. LaunchGame shows the loading UI, destroys the
 * title screen and loads the "game" level with StartGame as the completion callback. StartGame
 * blocks spirit-world entry and starts the camera animator's intro. The other methods carry the
 * intro on: they show the intro text, enable the mooseman's controller, and DisableAnimator hands
 * the camera to SmoothCamera2D. The mooseman object is looked up by name when first needed and
 * then cached.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public Animator introText;
    public GameObject moveHint;

    private GameObject mooseman;
    private AsyncOperation async;
    private bool transitioning;

    public void LaunchGame() {
        SingletonBehaviour<LevelLoaderUI>.Instance.StartLoad();
        // Expects a TitleScreenMarker to exist in the scene when the load starts.
        DestroyTitleScreen();
        SingletonBehaviour<LevelLoader>.Instance.LoadLevel("game", StartGame);
    }

    private void DestroyTitleScreen() {
        TitleScreenMarker title = FindObjectOfType<TitleScreenMarker>();
        Destroy(title.gameObject);
    }

    public void TransitionToGame() {
        // transitioning is never cleared, so the disappear triggers fire only on the first call.
        if(transitioning) return;
        transitioning = true;
        TitleDisappearMarker[] objects = FindObjectsOfType<TitleDisappearMarker>();
        foreach(TitleDisappearMarker marker in objects) {
            Animator animator = marker.gameObject.GetComponent<Animator>();
            animator.SetTrigger(AnimationNames.DISAPPEAR);
        }
    }

    private void StartGame() {
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.canEnter = false;
        Animator camAnimator = Camera.main.GetComponent<Animator>();
        camAnimator.enabled = true;
        camAnimator.SetBool(AnimationNames.GAMEPLAY_INTRO, true);
    }

    public void PlaySleepAnimation() {
        introText.SetTrigger("IntroText");
        if(mooseman == null) mooseman = GameObject.Find(GameObjectNames.MOOSEMAN);
    }

    public void EnableController() {
        // Lazy lookup by name; if no object has that name, mooseman stays null.
        if(mooseman == null) mooseman = GameObject.Find(GameObjectNames.MOOSEMAN);
        mooseman.GetComponent<MoosmanController>().enabled = true;
    }

    private void ResetGameIntroAnimation() {
        Camera.main.GetComponent<Animator>().SetBool(AnimationNames.GAMEPLAY_INTRO, false);
    }

    /// <summary>
    /// Ends the intro by turning off the camera animator and showing the move hint. It then points
    /// SmoothCamera2D at the mooseman marker and enables it.
    /// </summary>
    private void DisableAnimator() {
        Camera.main.GetComponent<Animator>().enabled = false;
        this.moveHint.SetActive(true);
        SmoothCamera2D smoothCam = Camera.main.GetComponent<SmoothCamera2D>();
        smoothCam.target = SingletonBehaviour<MoosemanMarker>.Instance.transform;
        smoothCam.enabled = true;
    }
}
