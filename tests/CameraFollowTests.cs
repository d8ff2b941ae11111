/*
 * Checks SmoothCamera2D: where the tracked player settles in the viewport, how facing flips that
 * side, how a camera-bounds collider clamps the camera, and how zones swap its target, offsets and
 * size. Setup builds the tagged main camera with a 0.3 x offset and points it at a marked player.
 * View steps the engine and returns the player's viewport x. Offsets moves the player, steps twice
 * and reads back the two offsets that the zones write.
 */
using UnityEngine;
using Xunit;

public class CameraFollowTests : World
{
    Camera cam;
    SmoothCamera2D smooth;
    GameObject player;

    void Setup(float x, float y = 0)
    {
        var c = Make("cam", new Vector3(0, 0, -10), typeof(Camera));
        c.tag = "MainCamera";
        cam = c.GetComponent<Camera>();
        smooth = c.AddComponent<SmoothCamera2D>();
        smooth.xOffset = 0.3f;
        smooth.offsetTolerance1 = 0.1f;
        smooth.cameraSwitchDelay = 0.2f;
        player = Player(new Vector3(x, y, 0));
        player.AddComponent<MoosemanMarker>();
        smooth.target = player.transform;
    }

    float View(int frames)
    {
        EngineHost.Step(frames);
        return cam.WorldToViewportPoint(player.transform.position).x;
    }

    (float, float) Offsets(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        EngineHost.Step(2);
        return (smooth.xOffset, smooth.yOffset);
    }

    [Fact]
    public void CameraSettlesAtTheOffsetAndSwitchesSideWithFacing()
    {
        Setup(10, 2);
        // After 300 steps the player sits at viewport x 0.3, the value set by xOffset.
        Assert.Equal(0.3f, View(300), 2);

        player.transform.localScale = new Vector3(-1, 1, 1);
        player.transform.position += new Vector3(-4, 0, 0);
        // Facing left mirrors the side, so the player settles at 1 - 0.3 = 0.7.
        Assert.Equal(0.7f, View(300), 2);
    }

    [Fact]
    public void LeftBoundHoldsTheCameraAndFollowersCopyIt()
    {
        Setup(-15);
        var wall = Make("wall", new Vector3(-20, 0, 0), typeof(BoxCollider2D));
        wall.GetComponent<BoxCollider2D>().size = new Vector2(2, 40);
        wall.layer = Layers.CAMERA_BOUNDS;
        var f = Make<CameraFollow>(Vector3.zero);
        EngineHost.Step(300);
        var at = cam.transform.position;
        // The wall's right edge is at -20 + 2/2 = -19. The camera stops with its left view edge
        // there, so its centre sits half a view width to the right: 5 × 1920/1080 ≈ 8.89 for an
        // orthographic size of 5, which puts it at about -10.11.
        Assert.Equal(-19f + 5f * 1920 / 1080, at.x, 3);
        // CameraFollow copies the camera's x and y but keeps its own z at 0.
        Assert.Equal(new Vector3(at.x, at.y, 0), f.transform.position);
    }

    [Fact]
    public void ZonesChangeTargetOffsetsAndSizeAndRestoreThem()
    {
        Setup(0);
        var rock = Make("rock", Vector3.zero).transform;
        var t = Zone<CameraTargetDoubleEndedTrigger>(new Vector3(30, 0, 0));
        t.newTarget = rock;
        t.newYOffset = 0.2f;
        t.newXOffset = 0.6f;
        var o = Zone<SmoothCameraOffsetTrigger>(new Vector3(50, 0, 0));
        o.xOffset = 0.1f;
        o.yOffset = 0.9f;
        Zone<PositionValueNormalizer>(new Vector3(70, 0, 0), 4).gameObject.AddComponent<CameraSizeFromPosition>().endSize = 8;
        Zone<CameraPositionEnforcer>(new Vector3(110, 0, 0)).forceRight = true;
        EngineHost.Step(2);

        Assert.Equal((0.6f, 0.2f), Offsets(30));
        Assert.Equal(rock, smooth.target);
        // Going back to x=0 restores the player as target and the original offsets (0.3, 0.5).
        Assert.Equal((0.3f, 0.5f), Offsets(0));
        Assert.Equal(player.transform, smooth.target);
        Assert.Equal((0.1f, 0.9f), Offsets(50));
        Assert.Equal((0.3f, 0.5f), Offsets(0));
        Offsets(71);
        // One unit into the normalizer zone, the camera size is expected to be 6, on the way to
        // endSize 8.
        Assert.Equal(6f, cam.orthographicSize, 3);
        Offsets(110);
        // forceRight moves the current x offset to the other side: 0.7 = 1 - 0.3.
        Assert.Equal(0.7f, smooth.currentOffsetX, 3);
    }
}
