/*
 * Spawns a bunch of walkers from a pool along a sloped line and checks their positions,
 * slope-matched speed, tilt and fade-in. A walker that passes the far end is deactivated and later
 * reused behind the bunch, without the pool growing any further.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class ProcessionsTests : World
{
    [Fact]
    public void BunchWalksAlongItsLineAndLeaversAreReusedBehind()
    {
        var pool = Make<OrtSlowWalkerPool>(Vector3.zero);
        var proto = pool.prototype = Make("ort", Vector3.zero, typeof(SimpleMovementBehaviour), typeof(OrtSlowWalkerBunch));
        proto.GetComponent<SimpleMovementBehaviour>().xSpeed = 2;
        var bunch = proto.GetComponent<OrtSlowWalkerBunch>();
        bunch.pool = pool;
        bunch.minPoint = Make("min", new Vector3(-10, 0, 0)).transform;
        bunch.maxPoint = Make("max", new Vector3(10, 0, 0)).transform;
        Make("sprite", Vector3.zero, typeof(SpriteRenderer), typeof(OrtWalkersSpriteAppear)).transform.SetParent(proto.transform);
        var spawner = Make<OrtSlowWalkerBunchSpawner>(Vector3.zero);
        spawner.pool = pool;
        spawner.center = spawner.transform;
        spawner.distance = 3;
        // Two walkers in front and two behind, 3 units apart, give x positions -6, -3, 3 and 6
        // around the centre.
        spawner.frontCountMax = spawner.backCountMax = 2;
        spawner.leftBorder = spawner.leftLinePoint = Make("l", new Vector3(-10, -2, 0)).transform;
        spawner.rightBorder = spawner.rightLinePoint = Make("r", new Vector3(10, 2, 0)).transform;
        Step(1);
        var orts = spawner.transform.Cast<Transform>().ToList();
        Assert.Equal(new[] { -6, -3, 3, 6 }, orts.Select(t => (int)System.Math.Round(t.position.x)).OrderBy(x => x));
        // The line runs from (-10, -2) to (10, 2), so its slope is 0.2.
        Assert.All(orts, t => Assert.Equal(0.2f * (t.position.x + 10) - 2, t.position.y, 3));
        // The vertical speed is the x speed of 2 times the slope 0.2.
        Assert.Equal(0.4f, orts[0].GetComponent<SimpleMovementBehaviour>().ySpeed, 3);
        Assert.Equal(Mathf.Atan(0.2f) * Mathf.Rad2Deg, orts[0].eulerAngles.z, 2);
        // Sprites start almost transparent and must fade in.
        Assert.InRange(orts[0].GetComponentInChildren<SpriteRenderer>().color.a, 0.001f, 0.05f);
        var lead = orts.First(t => t.position.x > 5);
        Step(110);
        // The walker that started at x 6 has moved 4.4 units in 2.2 s, past the max point at x 10.
        Assert.False(lead.gameObject.activeSelf);
        // A fifth child exists once the walker has left.
        Assert.Equal(5, spawner.transform.childCount);
        Step(50);
        Assert.True(lead.gameObject.activeSelf);
        // The same object reappears behind the bunch, and the child count stays at 5.
        Assert.InRange(lead.position.x, -6.5f, -5f);
        Assert.Equal(5, spawner.transform.childCount);
    }
}
