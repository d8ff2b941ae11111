/*
 * Checks small motion helpers frame by frame: a drifting object with a follower, a rescaler, three
 * position interpolations that loop, stop or delete themselves, and timers that deactivate
 * objects. Expected positions follow from 0.02 s per step, so 25 steps are half a second.
 */
using UnityEngine;
using Xunit;

public class ObjectMotionAndTimersTests : World
{
    /// <summary>
    /// Compares vectors within 1e-3 and shows both values when the check fails.
    /// </summary>
    static void Near(Vector3 e, Vector3 a) { Assert.True((e - a).magnitude < 1e-3f, e + " != " + a); }

    [Fact]
    public void CloudDriftsShadowFollowsAndIsRescaled()
    {
        var cloud = Make<SimpleMovementBehaviour>(Vector3.zero);
        cloud.xSpeed = 2;
        cloud.ySpeed = -1;
        var shadow = Make<GameObjectFollow>(new Vector3(9, 9, 3));
        shadow.target = cloud.gameObject;
        shadow.offset = new Vector3(0, 1, 5);
        shadow.ignoreZ = true;
        EngineHost.Step(25);
        // 25 steps of 0.02 s at speeds 2 and -1 give (1, -0.5).
        Near(new Vector3(1, -0.5f, 0), cloud.transform.position);
        // The follower is the cloud plus the offset in x and y, but it keeps its own z of 3 while
        // ignoreZ is set.
        Near(new Vector3(1, 0.5f, 3), shadow.transform.position);

        shadow.ignoreZ = false;
        shadow.transform.localScale = new Vector3(1, 1, 7);
        var r = shadow.gameObject.AddComponent<GameObjectRescaler>();
        r.target = shadow.gameObject;
        r.x = 2;
        r.y = 3;
        r.Rescale();
        EngineHost.Step();
        Near(new Vector3(2, 3, 7), shadow.transform.localScale);
        // Once ignoreZ is off, z becomes the cloud's 0 plus the offset's 5.
        Assert.Equal(5f, shadow.transform.position.z);
    }

    GameObjectPositionInterpolation Lerp(bool repeat, bool delete)
    {
        var i = Make<GameObjectPositionInterpolation>(Vector3.zero);
        i.start = Make("a", Vector3.zero).transform;
        i.end = Make("b", new Vector3(10, 0, 0)).transform;
        i.target = Make("t", Vector3.zero).transform;
        // A duration just under one second makes the loop finish between steps 49 and 50.
        i.duration = 0.99f;
        i.repeat = repeat;
        i.deleteOnFinish = delete;
        return i;
    }

    [Fact]
    public void InterpolationLoopsStopsOrDeletes()
    {
        var loop = Lerp(true, false);
        var once = Lerp(false, false);
        var gone = Lerp(true, true);
        EngineHost.Step(25);
        // At 0.5 s the target is 10 × 0.5 / 0.99 ≈ 5.05 along the 10-unit path.
        Assert.Equal(5.05f, loop.target.position.x, 2);
        EngineHost.Step(25);
        Assert.Equal(10f, loop.target.position.x, 3);
        // Unity's bool conversion is false for a destroyed object, so this checks that the
        // delete-on-finish interpolation removed itself.
        Assert.False(gone);
        float last = once.target.position.x;
        EngineHost.Step(5);
        // The loop is expected to sit at the end (10) at 1.0 s and then start again, so 5 more
        // steps give 10 × 0.1 / 0.99 ≈ 1.01.
        Assert.Equal(1.01f, loop.target.position.x, 2);
        Assert.Equal(last, once.target.position.x);
        Assert.True(last > 9.8f);
    }

    [Fact]
    public void TimerDisablesAfterLifeTimeCountingFromEachEnable()
    {
        var own = Make<GameObjectTimerDisabler>(Vector3.zero);
        own.lifeTime = 0.5f;
        var other = Make<GameObjectTimerDisabler>(Vector3.zero);
        other.lifeTime = 0.3f;
        other.target = Make("t", Vector3.zero);
        var go = own.gameObject;
        EngineHost.Step(20);
        // Without a target the timer disables its own object; with a target it disables only that
        // target, here after 0.3 s.
        Assert.Equal((true, true, false), (go.activeSelf, other.gameObject.activeSelf, other.target.activeSelf));
        EngineHost.Step(10);
        Assert.False(go.activeSelf);
        // Reactivating restarts the 0.5 s count: still active after 20 steps, inactive after 30.
        go.SetActive(true);
        EngineHost.Step(20);
        Assert.True(go.activeSelf);
        EngineHost.Step(10);
        Assert.False(go.activeSelf);
    }
}
