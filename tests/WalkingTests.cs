/*
 * Checks MoosmanController movement: walking by axis and by touch, falling, a latched run, axis
 * flipping and slope friction. Scene resets the static InputManager.hold and builds an input
 * manager with a double-click delay and walk threshold. It adds a player with a feet collider, the
 * forest collision tag and two child animators, and optionally a wide forest-tagged ground, then
 * steps twice. Axis sets the horizontal axis and steps; Walks holds it for 3 steps and checks that
 * the velocity equals the given fraction of maxSpeed.
 */
using UnityEngine;
using Xunit;

public class WalkingTests : World
{
    MoosmanController c;
    Rigidbody2D body;
    Animator[] anims;

    void Scene(bool ground = true)
    {
        // hold is static and outlives each test, so it is zeroed before every scene.
        InputManager.hold = 0;
        var im = Make<InputManager>(Vector3.zero);
        im.doubleClickDelay = 0.2f;
        im.walkEps = 0.1f;
        var p = Player(Vector3.zero);
        p.AddComponent<MoosemanMarker>();
        body = p.GetComponent<Rigidbody2D>();
        c = p.AddComponent<MoosmanController>();
        c.feetCollider = p.AddComponent<CircleCollider2D>();
        c.collisionTags = new[] { Tags.FOREST };
        c.fallDelay = 0.1f;
        anims = new[] { Make<Animator>(Vector3.zero), Make<Animator>(Vector3.zero) };
        foreach (var a in anims)
            a.transform.SetParent(p.transform);
        c.animators = anims;
        if (ground)
        {
            // The ground is 1000 wide and 1 tall, centred 0.9 below the player, and tagged forest
            // to match the controller's collision tags.
            var g = Make("ground", new Vector3(0, -0.9f, 0), typeof(BoxCollider2D));
            g.GetComponent<BoxCollider2D>().size = new Vector2(1000, 1);
            g.tag = Tags.FOREST;
        }
        EngineHost.Step(2);
    }

    static void Axis(float v, int frames = 1)
    {
        EngineHost.SetAxis("Horizontal", v);
        EngineHost.Step(frames);
    }

    void Walks(float axis, float v)
    {
        Axis(axis, 3);
        Assert.Equal(v * c.maxSpeed, body.velocity.x);
    }

    [Fact]
    public void AxisAndTouchWalkTurnAndFlip()
    {
        Scene();
        Walks(1, 1);
        Assert.Equal(1f, anims[0].GetFloat("Speed"));
        Assert.False(anims[1].GetBool("TurnIdle"));
        Axis(0);
        // With the axis at 0, a touch at screen point (100,500) drives a full-speed walk left,
        // mirroring both animators and setting Facing -1 and TurnIdle.
        EngineHost.SetTouches(new Vector2(100, 500));
        EngineHost.Step(5);
        Assert.Equal(-c.maxSpeed, body.velocity.x);
        foreach (var a in anims)
        {
            Assert.Equal(-1f, a.transform.localScale.x);
            Assert.Equal(-1, a.GetInteger("Facing"));
            Assert.True(a.GetBool("TurnIdle"));
        }
    }

    [Fact]
    public void FallsWithoutGround()
    {
        Scene(false);
        Axis(1, 5);
        // Without ground the Fall flag is set and no horizontal speed is applied.
        Assert.True(anims[0].GetBool("Fall"));
        Assert.Equal(0f, body.velocity.x);
    }

    [Fact]
    public void DoubleTapLatchesRunAndDisabledInputReadsZero()
    {
        Scene();
        Axis(1);
        Axis(0);
        Axis(1);
        // Two taps to the right within the 0.2 double-click delay latch a run, so CurrentMove
        // stays 1 after 20 frames with no input.
        Axis(0, 20);
        Assert.Equal(1f, c.CurrentMove());
        MoosemanUtil.DisableInput();
        EngineHost.SetAxis("Vertical", 1);
        // While input is disabled both axes read 0, even with Vertical at 1.
        Assert.Equal(0f, InputManager.HorizontalAxisInput());
        Assert.Equal(0f, InputManager.VerticalAxisInput());
        MoosemanUtil.EnableInput();
        // Horizontal is still set to 1 from the last tap, so it reads 1 once input is enabled.
        Assert.Equal(1f, InputManager.HorizontalAxisInput());
    }

    [Fact]
    public void FlipAxisOnlyBackAndRegular()
    {
        Scene();
        c.FlipAxis();
        Walks(1, -1);
        c.RegularWithDelay();
        // RegularWithDelay keeps the flip while the axis is held; only after 2 frames of release
        // does walking right give +1.
        Walks(1, -1);
        Axis(0, 2);
        Walks(1, 1);
        c.OnlyBack();
        // OnlyBack also turns a right press into a walk to the left; RegularImmediate undoes that
        // at once.
        Walks(1, -1);
        c.RegularImmediate();
        Walks(1, 1);
    }

    [Fact]
    public void SlopeUnderTheFeetAddsFriction()
    {
        Scene();
        var slope = Make("slope", new Vector3(0, -0.5f, 0)).AddComponent<EdgeCollider2D>();
        slope.points = new[] { new Vector2(-2, -1), new Vector2(2, 1) };
        slope.gameObject.layer = Layers.GROUND;
        c.slopeCorrectionMask = 1 << Layers.GROUND;
        Axis(1, 2);
        // The slope runs from (-2,-1) to (2,1), so its direction is (4,2) and the sine of its
        // angle is 2/√20 = 1/√5, which scales slopeFriction added to maxSpeed.
        Assert.Equal(c.maxSpeed + c.slopeFriction / (float)System.Math.Sqrt(5), body.velocity.x, 3);
    }
}
