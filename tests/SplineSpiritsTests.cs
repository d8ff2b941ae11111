/*
 * Checks how spline-walking "chud" spirits react to a force field. Chud builds a field at x = 2.5
 * whose controller lists its circle collider, a straight Bezier spline from 0 to 3, and a chud
 * with a small trigger box walking the spline in ping-pong over 1 second, plus the components the
 * caller asks for. Until steps until a trigger reports it has fired, up to a bound, and returns
 * the chud's x. The tests cover a bounce, a kill followed by a respawn through MoosemanDeath.Reap,
 * and a field whose collider list is empty.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class SplineSpiritsTests : World
{
    static GameObject Chud(params System.Type[] types)
    {
        var c = Make("field", new Vector3(2.5f, 0, 0), typeof(Rigidbody2D), typeof(CircleCollider2D),
            typeof(MoosemanForceFieldController), typeof(MoosemanMarker)).GetComponent<MoosemanForceFieldController>();
        // The controller is disabled, and the tests use it only for its colliders array; the last
        // test empties that array.
        c.enabled = false;
        c.colliders = new Collider2D[] { c.GetComponent<CircleCollider2D>() };
        var s = Make<BezierSpline>(Vector3.zero);
        // All four control points lie on the x axis, so the chud moves only along x, between 0 and
        // 3.
        s.points = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0) };
        var chud = Make("chud", Vector3.zero, types);
        var box = chud.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.2f, 0.2f);
        var w = chud.AddComponent<SplineWalker>();
        w.spline = s;
        w.duration = 1;
        w.mode = SplineWalkerMode.PingPong;
        return chud;
    }

    static float Until(TriggerForceFieldBehaviour t)
    {
        // Stops after 100 steps even if nothing fired and still returns the position; the last
        // test depends on this.
        for (int i = 0; i < 100 && !t.triggered; i++) Step();
        return t.transform.position.x;
    }

    [Fact]
    public void FieldBouncesAGoodSpiritBack()
    {
        Make("hit", Vector3.zero, typeof(ParticleSystem), typeof(AudioSource), typeof(ForceFieldCollision));
        var hit = ForceFieldCollision.Instance;
        hit.particles = hit.GetComponent<ParticleSystem>();
        hit.sound = hit.GetComponent<AudioSource>();
        var chud = Chud(typeof(KillSpawn), typeof(ParticleSystem), typeof(SplineChudBounceTrigger));
        var bounce = chud.GetComponent<SplineChudBounceTrigger>();
        bounce.splineWalker = chud.GetComponent<SplineWalker>();
        bounce.bounceParticles = chud.GetComponent<ParticleSystem>();
        bounce.bounceDelay = 0.2f;
        bounce.triggerDelay = 0.5f;
        // The death object at x = 9 is checked below to show that a bounce leaves it where it is.
        var death = Make<MoosemanDeath>(new Vector3(9, 0, 0));
        float x = Until(bounce);
        Assert.Equal(9f, death.transform.position.x);
        // At the moment of the bounce, KillSpawn is switched off and the field's hit particles are
        // playing.
        Assert.False(chud.GetComponent<KillSpawn>().enabled);
        Assert.True(hit.particles.isPlaying);
        Step(8);
        // The chud is expected to hold still for 8 steps, then within 22 more to have moved over
        // 0.5 back toward the spline start, with KillSpawn enabled again.
        Assert.Equal(x, chud.transform.position.x);
        Step(22);
        Assert.True(chud.transform.position.x < x - 0.5f);
        Assert.True(chud.GetComponent<KillSpawn>().enabled);
    }

    [Fact]
    public void FieldKillsABadSpiritAndDeathBringsAFreshOne()
    {
        var fx = Make("effect", Vector3.zero, typeof(Animator), typeof(AudioSource), typeof(DeathEffect));
        fx.GetComponent<DeathEffect>().audioSource = fx.GetComponent<AudioSource>();
        Make<MoosemanDeath>(Vector3.zero).CleanSubscribers();
        var parent = Make("path", Vector3.zero);
        var chud = Chud(typeof(Animator), typeof(Trail), typeof(SplineChudSounds), typeof(SplineChudDestroyTrigger));
        chud.transform.SetParent(parent.transform);
        var snd = chud.GetComponent<SplineChudSounds>();
        snd.goodLoop = Make<AudioSource>(Vector3.zero);
        snd.badLoop = Make<AudioSource>(Vector3.zero);
        snd.badLoop.Play();
        var d = chud.GetComponent<SplineChudDestroyTrigger>();
        d.splineWalker = chud.GetComponent<SplineWalker>();
        d.animator = chud.GetComponent<Animator>();
        d.animator.enabled = false;
        d.humanTrail = chud.GetComponent<Trail>();
        d.spiritTrail = Make<Trail>(Vector3.zero);
        // The chud is its own prototype, so Reap below is expected to create a fresh "chud" under
        // the same parent at the origin.
        d.prototype = chud;
        d.chudSounds = snd;
        float x = Until(d);
        // Contact is expected between x 1.8 and 2, short of the field's centre at 2.5.
        Assert.InRange(x, 1.8f, 2f);
        Step(10);
        Assert.Equal(x, chud.transform.position.x);
        // A killed chud stops both trails, stops the bad loop and sets the animator's Dead flag.
        Assert.False(d.humanTrail.emit || d.spiritTrail.emit || snd.badLoop.isPlaying);
        Assert.True(d.animator.GetBool("Dead"));

        MoosemanDeath.Instance.Reap();
        var fresh = GameObject.Find("chud");
        // The old chud is destroyed, and the new one starts at the origin and, 10 steps later, is
        // moving with its trail emitting.
        Assert.True(!chud && fresh.transform.parent == parent.transform && fresh.transform.position == Vector3.zero);
        Step(10);
        Assert.True(fresh.transform.position.x > 0.5f && fresh.GetComponent<Trail>().emit);
    }

    [Fact]
    public void OnlyTheFieldBouncesASpirit()
    {
        var chud = Chud(typeof(SplineChudBounceTrigger));
        // With an empty collider list the field no longer counts as a hit, so the bounce trigger
        // must stay unfired through all 100 steps.
        Object.FindObjectOfType<MoosemanForceFieldController>().colliders = new Collider2D[0];
        var bounce = chud.GetComponent<SplineChudBounceTrigger>();
        bounce.triggerDelay = 10;
        Until(bounce);
        Assert.False(bounce.triggered);
    }
}
