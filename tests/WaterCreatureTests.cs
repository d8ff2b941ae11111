/*
 * Runs one full cycle of the Vakul water creature: patrol, a teleport bounce, spotting the player,
 * an attack that kills, and a reset. The player starts at x = 22 with death handling, and the
 * creature waits at (30,-5) with animator, sounds, a disabled spline walker and a home point. A
 * cone tracker between pivots at x 27 and 33 casts five rays against the human and ground layers.
 * A bounce zone at x = 24 holds a spline running from 30 to 20. Spline builds a four-point Bezier
 * whose first point is the origin and whose other three lie at y = -5.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class WaterCreatureTests : World
{
    static Vector3 V(float x, float y = 0) => new Vector3(x, y, 0);

    static BezierSpline Spline(float startX, float endX)
    {
        var s = Make<BezierSpline>(Vector3.zero);
        // Splits the span into thirds: Spline(30, 20) gives d = -10/3, so its points lie at about
        // 26.67, 23.33 and 20; Spline(0, 0) stacks all three at (0,-5).
        float d = (endX - startX) / 3;
        s.points = new[] { Vector3.zero, V(startX + d, -5), V(endX - d, -5), V(endX, -5) };
        return s;
    }

    [Fact]
    public void PatrolSpotsThePlayerAttacksKillsAndResets()
    {
        var player = Player(V(22));
        player.AddComponent<MoosemanMarker>();
        player.AddComponent<MoosemanDeath>().CleanSubscribers();
        player.AddComponent<Animator>();
        player.AddComponent<DeathEffect>().audioSource = player.AddComponent<AudioSource>();
        var vakul = Make<Vakul>(V(30, -5));
        var v = vakul.gameObject;
        var animator = vakul.animator = v.AddComponent<Animator>();
        vakul.spottedSound = v.AddComponent<AudioSource>();
        vakul.swimSound = Make<AudioSource>(Vector3.zero);
        vakul.usw = v.AddComponent<VakulSplineWalker>();
        vakul.usw.target = v.transform;
        vakul.usw.enabled = false;
        vakul.attackSpline = vakul.usw.spline = Spline(0, 0);
        vakul.initialPosition = Make("home", V(30, -5)).transform;
        var cone = Make<VakulConeTracker>(V(30, -5));
        cone.transform.SetParent(v.transform);
        cone.leftPivot = Make("l", V(27, 1)).transform;
        cone.rightPivot = Make("r", V(33, 1)).transform;
        cone.leftPivot.SetParent(cone.transform);
        cone.rightPivot.SetParent(cone.transform);
        cone.emissionPoint = cone.transform;
        cone.raycastNum = 5;
        cone.vakul = vakul;
        cone.raycastMask = (1 << Layers.MOOSEMAN_HUMAN) | (1 << Layers.GROUND);
        var bounce = Zone<VakulTeleportBounce>(V(24));
        bounce.spline = Spline(30, 20);
        bounce.duration = 2;
        bounce.xScale = -1;
        bounce.teleportTransform = Make("tp", V(0, -5)).transform;
        var body = player.GetComponent<Rigidbody2D>();
        // Pushed right at speed 5 for 20 steps from x = 22, the player reaches the bounce zone at
        // 24 and is then stopped.
        body.velocity = new Vector2(5, 0);
        Step(20);
        body.velocity = Vector2.zero;
        // The bounce has started the walker and applied its xScale of -1, and the creature is
        // somewhere between x 27 and 30 on the bounce spline.
        Assert.True(bounce.triggered && vakul.usw.enabled && !animator.GetBool("Attack"));
        Assert.Equal(-1f, vakul.transform.localScale.x);
        Assert.InRange(vakul.transform.position.x, 27f, 30f);
        Step(40);
        // After 40 more steps the creature has spotted the player, set Attack and played its
        // sound, and huntsMooseman is cleared.
        Assert.True(animator.GetBool("Attack") && vakul.spottedSound.isPlaying && !vakul.huntsMooseman);
        Step(20);
        Assert.InRange(vakul.transform.position.y, -5f, -2f);
        // During the attack the creature rises to between y -5 and -2 while the player stays at x
        // = 24.
        Assert.Equal(24f, player.transform.position.x, 3);
        Step(30);
        // After the death the player is back at the origin, the creature is home at (30,-5),
        // hunting is on again and the bounce and walker are reset.
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.Equal(V(30, -5), vakul.transform.position);
        Assert.True(vakul.swimSound.isPlaying && animator.GetBool("ImmediateWakeUp") && vakul.huntsMooseman);
        Assert.False(bounce.triggered || vakul.usw.enabled);
    }
}
