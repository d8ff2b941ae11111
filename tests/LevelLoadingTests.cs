/*
 * Checks scene changes through the LevelLoader singleton. RegisterScene gives each scene a build
 * index and a builder for its contents. EndLevel loads via LevelLoadTrigger and the entry
 * animation plays. The LoadLevel callback runs once after the new scene is built, and
 * AnimationLevelLoad loads its own level. LoadScene waits for its delay, escape or a click;
 * LoadTitle goes to the title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelLoadingTests : World
{
    static readonly Vector3 O = Vector3.zero;
    static string Scene() => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Each scene needs its own loader UI with an inactive loading screen plus a loader.
    /// </summary>
    static void Loader()
    {
        var screen = Make("screen", O);
        screen.SetActive(false);
        Make<LevelLoaderUI>(O).loadingScreen = screen;
        Make<LevelLoader>(O);
    }

    [Fact]
    public void LevelsLoadThroughTheLoaderAndRunTheActionOnce()
    {
        LevelEnter enter = null;
        int ran = 0;
        EngineHost.RegisterScene("b", 2, () =>
        {
            Loader();
            enter = Make<LevelEnter>(O);
            enter.animator = enter.gameObject.AddComponent<Animator>();
        });
        EngineHost.RegisterScene("c", 3, () =>
        {
            Loader();
            Make<AnimationLevelLoad>(O).levelName = "b";
        });
        Loader();
        Player(O).AddComponent<MoosemanMarker>();
        Make<VignetteAndChromaticAberration>(O);
        var claw = Make<FinalClawConverge>(O);
        claw.gameObject.AddComponent<LevelLoadTrigger>().levelName = "b";
        // Ending the level loads "b" through the trigger on the same object, and b's LevelEnter
        // plays LEVEL_ENTER.
        claw.EndLevel();
        EngineHost.Step(3);
        Assert.Equal("b", Scene());
        Assert.True(enter.animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationNames.LEVEL_ENTER));

        // The callback adds 1 if scene c's AnimationLevelLoad exists and 100 if not, so ran == 1
        // proves it ran once, after c was built.
        SingletonBehaviour<LevelLoader>.Instance.LoadLevel("c", () => ran += Object.FindObjectOfType<AnimationLevelLoad>() ? 1 : 100);
        EngineHost.Step(3);
        Assert.Equal(("c", 1), (Scene(), ran));
        // AnimationLevelLoad then loads "b"; ran is still 1, so the earlier callback does not run
        // again.
        Object.FindObjectOfType<AnimationLevelLoad>().LoadLevel();
        EngineHost.Step(3);
        Assert.Equal(("b", 1), (Scene(), ran));
    }

    [Fact]
    public void LoadSceneWaitsForDelayEscapeOrAllowedClick()
    {
        int loads = 0;
        EngineHost.RegisterScene("next", 3, () => loads++);
        EngineHost.RegisterScene("title", 1, () => { });
        void Put()
        {
            var load = Make<LoadScene>(O);
            load.sceneName = "next";
            load.delay = true;
            load.time = 0.5f;
        }
        void Press(System.Action<bool> hold)
        {
            hold(true);
            EngineHost.Step(1);
            hold(false);
            EngineHost.Step(1);
        }

        // With a 0.5 s delay nothing loads after 20 frames, but it has loaded by 30.
        Put();
        EngineHost.Step(20);
        Assert.Equal(0, loads);
        EngineHost.Step(10);
        Assert.Equal(1, loads);
        Put();
        // A one-frame escape press loads without waiting for the delay.
        Press(h => EngineHost.SetKey(KeyCode.Escape, h));
        Assert.Equal(2, loads);
        Put();
        // So does a one-frame press of mouse button 0.
        Press(h => EngineHost.SetMouseButton(0, h));
        Assert.Equal(3, loads);

        // ToTitle switches the active scene to "title".
        Make<LoadTitle>(O).ToTitle();
        Assert.Equal("title", Scene());
    }
}
