/*
 * Covers CameraRevealTrigger, a zone at x=3 that the player reaches while moving at 10 on x. On
 * entry it disables the smooth camera and pans it out to distance 5, holds there, then hands
 * control back and disables itself. The constructor builds the shared scene for every test: input,
 * a tagged camera following the player with fixedPos set, a spirit world that can be entered, and
 * the reveal zone set to block it. The tests cover a full pan, being in the spirit world with
 * exitOnSiritWorld set, and Escape skipping unless the reveal is unskippable.
 */
using UnityEngine;
using Xunit;

public class CameraRevealTests : World
{
    readonly SmoothCamera2D smooth;
    readonly CameraRevealTrigger r;

    public CameraRevealTests()
    {
        Make<InputManager>(Vector3.zero);
        var c = Make("cam", new Vector3(0, 0, -10), typeof(Camera));
        c.tag = "MainCamera";
        smooth = c.AddComponent<SmoothCamera2D>();
        var w = Make<MoosemanSpiritWorld>(Vector3.zero);
        w.canEnter = true;
        r = Zone<CameraRevealTrigger>(new Vector3(3, 0, 0));
        r.distance = 5;
        r.cameraSpeed = 10;
        r.targetDelay = 0.5f;
        r.blockSpiritWorld = true;
        var p = Player(Vector3.zero);
        smooth.target = p.transform;
        smooth.fixedPos = true;
        p.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
    }

    [Fact]
    public void PansHoldsAndReturnsControl()
    {
        r.changeTarget = true;
        r.newTarget = Make("far", new Vector3(20, 0, 0)).transform;
        EngineHost.Step(20);
        // 20 steps in, the player has entered the zone: the reveal owns the camera and spirit
        // world entry is locked.
        Assert.True(r.triggered);
        Assert.False(smooth.enabled);
        Assert.False(MoosemanSpiritWorld.Instance.canEnter);
        EngineHost.SetAxis("Horizontal", 1);
        // Horizontal input reads 0 while the reveal runs, even with the axis held.
        Assert.Equal(0f, InputManager.HorizontalAxisInput());
        float x = smooth.transform.position.x;
        Assert.InRange(x, 0.1f, 4.9f);

        EngineHost.Step(20);
        // After another 20 steps the camera has reached distance 5 and smooth following is back
        // on, pointed at newTarget.
        Assert.InRange(smooth.transform.position.x, 5f, 5.2f);
        Assert.Equal(r.newTarget, smooth.target);
        Assert.True(smooth.enabled);
        Assert.True(r.enabled);
        // After the hold, the trigger disables itself, the target returns to the player, and
        // spirit world entry and input are restored.
        EngineHost.Step(30);
        Assert.False(r.enabled);
        Assert.True(smooth.enabled);
        Assert.Equal(GameObjectNames.MOOSEMAN, smooth.target.name);
        Assert.True(MoosemanSpiritWorld.Instance.canEnter);
        Assert.Equal(1f, InputManager.HorizontalAxisInput());
    }

    [Fact]
    public void SkippingKeepsTheCameraTarget()
    {
        r.changeTarget = r.exitOnSiritWorld = true;
        r.newTarget = Make("far", new Vector3(20, 0, 0)).transform;
        MoosemanSpiritWorld.Instance.inSpiritWorld = true;
        smooth.xOffset = 2;
        EngineHost.Step(20);
        // While in the spirit world with exitOnSiritWorld set, the reveal changes neither the
        // target nor the x offset.
        Assert.Equal((GameObjectNames.MOOSEMAN, 2f), (smooth.target.name, smooth.xOffset));

        MoosemanSpiritWorld.Instance.inSpiritWorld = false;
        // ResetTrigger followed by Trigger runs the reveal again by hand after leaving the spirit
        // world.
        r.ResetTrigger();
        r.Trigger();
        EngineHost.Step(40);
        Assert.Equal(r.newTarget, smooth.target);
        // Escape during the reveal restores the original target and the xOffset of 2.
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.Step(1);
        Assert.Equal((GameObjectNames.MOOSEMAN, 2f), (smooth.target.name, smooth.xOffset));
    }

    [Fact]
    public void EscapeSkipsUnlessUnskippable()
    {
        // When unskippable, Escape is ignored and the reveal keeps the camera.
        r.unscippable = true;
        EngineHost.Step(20);
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.Step(1);
        Assert.False(smooth.enabled);
        Assert.True(r.enabled);

        // Escape is released for a step so that the next press counts as a new one.
        EngineHost.SetKey(KeyCode.Escape, false);
        r.unscippable = false;
        EngineHost.Step(1);
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.Step(1);
        float x = smooth.transform.position.x;
        // Skipping mid-pan leaves the camera short of 5 and turns smooth following and spirit
        // world entry back on.
        Assert.True(x < 5);
        Assert.True(smooth.enabled);
        Assert.False(r.enabled);
        Assert.True(MoosemanSpiritWorld.Instance.canEnter);

        r.ResetTrigger();
        Assert.True(r.enabled);
        r.Trigger();
        EngineHost.Step(100);
        // The rerun pans 5 further on from wherever the skip left the camera.
        Assert.InRange(smooth.transform.position.x, x + 5, x + 5.2f);
    }
}
