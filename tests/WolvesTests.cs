/*
 * Tests a wolf that walks once the player enters its walk trigger, turns at the edge of its
 * roaming area, leaps along a spline when the player reaches its attack trigger, and returns to
 * its start when the player's death is reaped. Wolf builds the whole scene and keeps the player in
 * a field, so each test can move the player between steps.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class WolvesTests : World
{
    GameObject player;

    WolfWalk Wolf()
    {
        player = Player(new Vector3(20, 0, 0));
        player.AddComponent<MoosemanMarker>();
        player.AddComponent<MoosemanDeath>().CleanSubscribers();
        player.AddComponent<Animator>();
        player.AddComponent<DeathEffect>().audioSource = player.AddComponent<AudioSource>();
        // The wolf starts at the origin, inside a roaming area 10 wide centred there, so it roams
        // x from -5 to 5; the player at x = 20 already stands in the walk trigger.
        var w = Make("wolf", Vector3.zero, typeof(Rigidbody2D), typeof(Animator), typeof(WolfSplineAttack),
            typeof(WolfWalk)).GetComponent<WolfWalk>();
        w.animator = w.GetComponent<Animator>();
        w.speed = 5;
        w.startPosition = Make("start", Vector3.zero).transform;
        var s = Make<BezierSpline>(Vector3.zero);
        // The spline's first and last points are both at the origin and it hangs under the wolf;
        // the first test checks that it is unparented during a leap and reparented after the
        // reset.
        s.points = new[] { Vector3.zero, new Vector3(3, 3, 0), new Vector3(6, 3, 0), Vector3.zero };
        s.transform.SetParent(w.transform);
        var a = w.splineAttack = w.GetComponent<WolfSplineAttack>();
        a.spline = s;
        a.animator = w.animator;
        a.duration = 0.5f;
        // Starts true because the reset state asserted at the end of the first test has collided
        // set to true.
        a.collided = true;
        w.spline = s.transform;
        w.zombieRoamingArea = Zone<ZombieRoamingArea>(Vector3.zero, 10);
        w.walkTrigger = Zone<WolfWalkTrigger>(new Vector3(20, 0, 0));
        w.walkTrigger.wolfWalk = w;
        w.attackTrigger = Zone<WolfAttackTrigger>(new Vector3(10, 0, 0));
        w.attackTrigger.splineAttack = a;
        return w;
    }

    [Fact]
    public void WalksTurnsAtTheBoundLeapsAtThePlayerAndResetsOnDeath()
    {
        var w = Wolf();
        var rb = w.GetComponent<Rigidbody2D>();
        Step(100);
        Assert.True(w.walkTrigger.triggered && w.animator.GetBool("Walk") && w.animator.GetBool("Turn"));
        // A velocity of -5 shows the wolf has turned back from the right, and an x between 4 and
        // 7.5 keeps it near the area's edge at 5.
        Assert.Equal(-5f, rb.velocity.x);
        Assert.InRange(w.transform.position.x, 4f, 7.5f);
        player.transform.position = new Vector3(10, 0, 0);
        Step(30);
        Assert.True(w.animator.GetBool("Attack") && !w.splineAttack.collided && w.spline.parent == null);
        Assert.InRange(w.transform.position.x, 9.8f, 10.1f);
        MoosemanDeath.Instance.Reap();
        Assert.Equal(Vector3.zero, w.transform.position);
        Assert.Equal(Vector2.zero, rb.velocity);
        Assert.True(w.splineAttack.collided && w.animator.GetBool("Wait") && w.spline.parent == w.transform);
        Assert.False(w.walkTrigger.triggered || w.attackTrigger.triggered);
    }

    [Fact]
    public void FrozenFacesThePlayerWithoutWalking()
    {
        var w = Wolf();
        player.transform.position = new Vector3(-20, 0, 0);
        w.freeze = true;
        Step(5);
        Assert.True(w.transform.localScale.x == -1 && w.facing == -1 && !w.animator.GetBool("Walk"));
    }
}
