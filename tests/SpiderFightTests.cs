/*
 * Stages a spider leg that waits on an idle spline, strikes along a spline to the player and
 * returns home. A second strike is then thrown back by the player's force field. The checks run in
 * time order: awareness enables the walker, the attack starts after its delay, the impact lands,
 * the leg returns, and then the field repels the next strike.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class SpiderFightTests : World
{
    /// <summary>
    /// Places n points evenly from a to b; with n 4, i / 3 gives 0, 1/3, 2/3 and 1.
    /// </summary>
    static BezierSpline Line(Vector3 a, Vector3 b, int n)
    {
        var s = Make<BezierSpline>(Vector3.zero);
        s.points = new Vector3[n];
        for (int i = 0; i < n; i++) s.points[i] = Vector3.Lerp(a, b, i / (n - 1f));
        return s;
    }

    [Fact]
    public void LegStrikesThePlayerReturnsAndTheForceFieldThrowsItBack()
    {
        var player = Player(new Vector3(4, 0, 0));
        player.AddComponent<MoosemanMarker>();
        var field = player.AddComponent<CircleCollider2D>();
        field.radius = 1.5f;
        field.isTrigger = true;
        field.enabled = false;
        var ffc = Make<MoosemanForceFieldController>(Vector3.zero);
        ffc.enabled = false;
        ffc.colliders = new Collider2D[] { field };
        var hit = Make<ForceFieldCollision>(Vector3.zero);
        hit.particles = Make<ParticleSystem>(Vector3.zero);
        Make<CameraShake>(Vector3.zero).enabled = false;
        Make<MoosemanDeath>(Vector3.zero).CleanSubscribers();

        var home = new Vector3(0, 5, 0);
        var leg = Make("leg", home, typeof(BoxCollider2D), typeof(SpiderCollisionHelper));
        var mgr = Zone<SpiderAttackManager>(player.transform.position, 4);
        mgr.gameObject.AddComponent<Animator>();
        mgr.bounceTrigger = leg.GetComponent<BoxCollider2D>();
        mgr.bounceTrigger.enabled = false;
        mgr.attackDelay = 0.5f;
        var walker = mgr.gameObject.AddComponent<SpiderSplineWalker>();
        // A spline from home to home keeps the leg still while it waits.
        walker.spline = Line(home, home, 4);
        walker.duration = 1;
        walker.movingElement = leg.transform;
        walker.enabled = false;
        var r = leg.GetComponent<SpiderCollisionHelper>().spiderAttack = mgr.attackRoutine = Make<SpiderAttackRoutine>(Vector3.zero);
        // The strike runs 0.5 s from (0, 5) to the player at (4, 0).
        r.spline = Line(home, player.transform.position, 7);
        r.duration = 0.5f;
        r.movingElement = leg.transform;
        r.manager = mgr;
        r.smokeParticle = Make<ParticleSystem>(Vector3.zero);
        r.impact = r.gameObject.AddComponent<AudioSource>();
        r.swoosh = r.gameObject.AddComponent<AudioSource>();
        r.up = r.gameObject.AddComponent<AudioSource>();

        Step(1);
        mgr.InitializeAwareness();
        Assert.True(walker.enabled && mgr.bounceTrigger.enabled);
        Step(30);
        // Thirty steps (0.6 s) are past the 0.5 s attack delay, so the swoosh plays and the idle
        // walker is switched off.
        Assert.True(r.swoosh.isPlaying && !walker.enabled);
        Step(20);
        Assert.True(r.impact.isPlaying && r.smokeParticle.isPlaying);
        // Twenty more steps (0.4 s) bring the leg exactly onto the player, with impact and smoke
        // playing.
        Assert.Equal(player.transform.position, leg.transform.position);
        Step(30);
        Assert.Equal(home, leg.transform.position);
        // After 30 more steps the leg is home and waiting again.
        Assert.True(walker.enabled);

        field.enabled = true;
        r.impact.Stop();
        Step(200);
        Assert.True(hit.particles.isPlaying && r.impact.isPlaying);
        // With the 1.5-radius field on, the hit is expected where the leg meets the field, between
        // x 2 and 3 on its way to x 4.
        Assert.InRange(hit.particles.transform.position.x, 2f, 3f);
        Assert.Equal(home, leg.transform.position);
    }
}
