/*
 * Drives the riding controller with the horizontal and vertical axes and checks its velocity,
 * animator parameters, flip trigger and camera bobbing. Horizontal velocity is (MoveX +
 * defaultMoveX) × 8 and vertical velocity is MoveY × 8, so an idle ride still drifts at 0.25 × 8 =
 * 2.
 */
using UnityEngine;
using Xunit;

public class RidingTests : World
{
    MoosemanKarsController kars;
    SmoothCamera2D cam;

    void Scene()
    {
        // The static hold value is cleared so that no earlier test affects the input.
        InputManager.hold = 0;
        Make<InputManager>(Vector3.zero);
        cam = Make<SmoothCamera2D>(Vector3.zero);
        cam.yOffset = 0.5f;
        kars = Make<MoosemanKarsController>(Vector3.zero);
        kars.rigidbody2D = kars.gameObject.AddComponent<Rigidbody2D>();
        kars.animator = kars.gameObject.AddComponent<Animator>();
        kars.defaultMoveX = 0.25f;
        kars.cameraSinSpeed = 2;
    }

    static void Ride(float h, float v, int frames)
    {
        EngineHost.SetAxis("Horizontal", h);
        EngineHost.SetAxis("Vertical", v);
        EngineHost.Step(frames);
    }

    float MoveX => kars.animator.GetFloat("MoveX");

    [Fact]
    public void RidesFreelyWithDriftAndBobbingCamera()
    {
        Scene();
        Ride(1, -1, 20);
        var v = kars.rigidbody2D.velocity;
        Assert.InRange(MoveX, 0.2f, 1f);
        Assert.Equal((MoveX + 0.25f) * 8, v.x, 3);
        Assert.Equal(kars.animator.GetFloat("MoveY") * 8, v.y, 3);
        Assert.True(v.y < -1.6f);
        Assert.True(kars.transform.position.x > 1 && kars.transform.position.y < 0);
        // The camera's y offset is expected to be the base 0.5 plus twice the sine of the previous
        // frame's time.
        Assert.Equal(0.5f + Mathf.Sin(Time.time - EngineHost.DeltaTime) * 2, cam.yOffset, 3);
        Assert.NotEqual(0.5f, cam.yOffset);
        Ride(0, 0, 300);
        // With the axes released, MoveX eases to 0 and only the drift of 2 is left.
        Assert.Equal(2f, kars.rigidbody2D.velocity.x, 1);
        Assert.Equal(0f, kars.rigidbody2D.velocity.y, 1);
        Ride(1, 1, 300);
        // Holding full right and up settles at (1 + 0.25) × 8 = 10 and 1 × 8 = 8.
        Assert.Equal(10f, kars.rigidbody2D.velocity.x, 2);
        Assert.Equal(8f, kars.rigidbody2D.velocity.y, 2);
    }

    [Fact]
    public void FlipOnceTurnedAndDriftStopsAndStarts()
    {
        Scene();
        Ride(-1, 0, 5);
        Assert.False(kars.animator.GetBool("Flip"));
        // The flip trigger is not set after 5 frames of holding left, but it is set after 20.
        Ride(-1, 0, 15);
        Assert.True(kars.animator.GetBool("Flip"));
        kars.Flip();
        // The trigger is cleared by hand after calling Flip, so the next checks see only new
        // triggers.
        kars.animator.ResetTrigger("Flip");
        Ride(-1, 0, 5);
        Assert.False(kars.animator.GetBool("Flip"));
        Assert.Equal(-1f, kars.transform.localScale.x);
        Ride(1, 0, 30);
        Assert.True(kars.animator.GetBool("Flip"));
        kars.StopDefaultSpped();
        Ride(0, 0, 300);
        // With the drift stopped, an idle ride settles at 0.
        Assert.Equal(0f, kars.rigidbody2D.velocity.x, 1);
        kars.StartDeafaultSpeed();
        Ride(0, 0, 1);
        // Restarting the drift brings back 2 after a single frame.
        Assert.Equal(2f, kars.rigidbody2D.velocity.x, 1);
    }
}
