/*
 * Checks that MoosemanSpiritWorld enters and leaves the spirit world through the SpiritWorld input
 * axis, and only when allowed. The constructor builds an input manager and a player with the
 * spirit-world component, an audio source and a child colliders object, then steps once. Hold
 * presses the axis for a number of frames and can release it afterwards.
 */
using UnityEngine;
using Xunit;

public class SwitchingWorldsTests : World
{
    readonly MoosemanSpiritWorld w;

    public SwitchingWorldsTests()
    {
        Make<InputManager>(Vector3.zero);
        var p = Player(Vector3.zero);
        w = p.AddComponent<MoosemanSpiritWorld>();
        w.audioOnWorldChange = p.AddComponent<AudioSource>();
        Make("colliders", Vector3.zero, typeof(MoosemanColliders)).transform.SetParent(p.transform);
        EngineHost.Step(1);
    }

    /// <summary>
    /// With release false the axis stays held, so a later call can finish the press.
    /// </summary>
    static void Hold(int frames, bool release = true)
    {
        EngineHost.SetAxis("SpiritWorld", 1);
        EngineHost.Step(frames);
        if (release)
        {
            EngineHost.SetAxis("SpiritWorld", 0);
            EngineHost.Step(1);
        }
    }

    [Fact]
    public void UnlockedThenHoldAndReleaseSwitchesBothWays()
    {
        w.exitDelta = 0.1f;
        var colliders = w.GetComponentInChildren<MoosemanColliders>().gameObject;
        int ins = 0, outs = 0;
        w.SubscribeToSpiritWorld(() => ins++, () => outs++);
        var doomed = Make<SpiritWorldObjectDestroyer>(new Vector3(20, 0, 0));
        Zone<SpiritWorldAbilityEnablerTrigger>(new Vector3(3, 0, 0));

        // canEnter has not been set yet, so a full press and release leaves the player outside the
        // spirit world.
        Hold(10);
        Assert.False(w.inSpiritWorld);

        // Moving the player into the ability-enabler zone at x = 3 sets canEnter.
        w.transform.position = new Vector3(3, 0, 0);
        EngineHost.Step(1);
        Assert.True(w.canEnter);
        Hold(10, false);
        Assert.False(w.inSpiritWorld);
        // Holding for 10 frames without a release does not switch; the switch comes after the
        // release and one more step.
        Hold(0);
        EngineHost.Step(1);
        Assert.True(w.inSpiritWorld);
        // Entering moves both the player and its colliders child to the spirit layer, plays the
        // audio, destroys the SpiritWorldObjectDestroyer object and calls the enter callback
        // exactly once.
        Assert.Equal(Layers.MOOSEMAN_SPIRIT, w.gameObject.layer);
        Assert.Equal(Layers.MOOSEMAN_SPIRIT, colliders.layer);
        Assert.True(w.audioOnWorldChange.isPlaying);
        Assert.True(doomed == null);
        Assert.Equal(1, ins);

        // With exitDelta at 0.1, a 10-frame press leaves the spirit world, puts the colliders back
        // on the human layer and calls only the exit callback.
        Hold(10);
        Assert.False(w.inSpiritWorld);
        Assert.Equal(Layers.MOOSEMAN_HUMAN, colliders.layer);
        Assert.Equal(1, outs);
        Assert.Equal(1, ins);
    }

    [Fact]
    public void EarlyPressDisabledControlsAndLockAreIgnored()
    {
        w.exitDelta = 0.5f;
        w.canEnter = true;
        EngineHost.Step(30);
        Hold(5);
        Assert.True(w.inSpiritWorld);
        // A second 5-frame press right after entering leaves the player inside, which the test
        // name calls an early press.
        Hold(5);
        Assert.True(w.inSpiritWorld);

        EngineHost.Step(30);
        // While controls are disabled, a press is ignored.
        InputManager.Instance.DisableControls();
        Hold(5);
        Assert.True(w.inSpiritWorld);

        InputManager.Instance.EnableControls();
        w.canEnter = false;
        Hold(5);
        w.ExitSpiritWorld();
        // With canEnter false, neither a press nor a direct ExitSpiritWorld call takes the player
        // out.
        Assert.True(w.inSpiritWorld);
    }
}
