/*
 * Checks the move from the title screen into the game scene, then camera hand-over and pause. The
 * registered "game" scene builds a level loader and input, a spirit world, a player, a camera
 * whose animator and smooth follow start disabled, a GameManager with a hidden move hint, an ESC
 * menu with a hidden panel, and a GameStarter. The title side has its own GameManager, a title
 * marker, two animators marked to disappear, a loading screen and a level loader. The test moves
 * through TransitionToGame, LaunchGame, DisableAnimator and two Escape presses in turn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleToGameTests : World
{
    static readonly Vector3 O = Vector3.zero;

    /// <summary>
    /// Creates an inactive object, so the tests can see whether the code turns it on.
    /// </summary>
    static GameObject Hidden()
    {
        var go = Make("hidden", O);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void TitleLaunchesGameThenCameraAndPauseFollow()
    {
        Animator anim = null;
        GameManager gm = null;
        MoosemanSpiritWorld sw = null;
        GameObject player = null, panel = null;
        // The builder runs when the scene loads and fills the locals that the later asserts read.
        EngineHost.RegisterScene("game", 2, () =>
        {
            Make("sys", O, typeof(LevelLoader), typeof(InputManager));
            sw = Make<MoosemanSpiritWorld>(O);
            sw.canEnter = true;
            player = Player(O);
            player.AddComponent<MoosemanMarker>();
            var cam = Make("cam", O, typeof(Camera), typeof(Animator), typeof(SmoothCamera2D));
            cam.tag = "MainCamera";
            anim = cam.GetComponent<Animator>();
            anim.enabled = false;
            cam.GetComponent<SmoothCamera2D>().enabled = false;
            gm = Make<GameManager>(O);
            gm.moveHint = Hidden();
            var esc = Make<ESCMenu>(O);
            esc.enabled = false;
            esc.panel = panel = Hidden();
            Make<GameStarter>(O);
        });
        var title = Make<GameManager>(O);
        Make<TitleScreenMarker>(O);
        var a = Make("a", O, typeof(TitleDisappearMarker), typeof(Animator)).GetComponent<Animator>();
        Make("b", O, typeof(TitleDisappearMarker), typeof(Animator));
        var loading = Make<LevelLoaderUI>(O).loadingScreen = Hidden();
        Make<LevelLoader>(O);
        EngineHost.Step(1);

        title.TransitionToGame();
        // TransitionToGame sets the disappear trigger on every animator present.
        Assert.All(Object.FindObjectsOfType<Animator>(), x => Assert.True(x.GetBool(AnimationNames.DISAPPEAR)));
        a.ResetTrigger(AnimationNames.DISAPPEAR);
        title.TransitionToGame();
        // After a's trigger is reset, a second call does not set it again, so the transition runs
        // only once.
        Assert.False(a.GetBool(AnimationNames.DISAPPEAR));

        title.LaunchGame();
        Assert.True(loading.activeSelf);
        // LaunchGame shows the loading screen and removes the title marker at once.
        Assert.Null(Object.FindObjectOfType<TitleScreenMarker>());
        EngineHost.Step(3);
        Assert.Equal("game", SceneManager.GetActiveScene().name);
        // Three steps later "game" is the active scene, the loading screen is hidden, canEnter is
        // cleared and the camera animator plays the gameplay intro.
        Assert.False(loading.activeSelf || sw.canEnter);
        Assert.True(anim.enabled && anim.GetBool(AnimationNames.GAMEPLAY_INTRO));

        // Called by name through SendMessage; it hands the camera from the animator to the smooth
        // follow on the player and shows the move hint.
        gm.SendMessage("DisableAnimator");
        var smooth = anim.GetComponent<SmoothCamera2D>();
        Assert.True(!anim.enabled && gm.moveHint.activeSelf && smooth.enabled);
        Assert.Same(player.transform, smooth.target);

        // Each Escape press and release toggles pause: the first shows the panel and sets
        // timeScale to 0, the second hides it and sets timeScale back to 1.
        foreach (var paused in new[] { true, false })
        {
            EngineHost.SetKey(KeyCode.Escape, true);
            EngineHost.Step(2);
            EngineHost.SetKey(KeyCode.Escape, false);
            EngineHost.Step(1);
            Assert.Equal(paused, panel.activeSelf);
            Assert.Equal(paused ? 0f : 1f, Time.timeScale);
        }
    }
}
