/*
 * Checks falling stalactites. An armed one breaks when it meets the ground or the force field: its
 * main body is removed, KillSpawn is turned off, each piece gets a heavy body, and the pieces fade
 * before the object is destroyed. An unarmed one stays whole. Stalactite builds the trigger
 * collider, a disabled fade component with a one-second lifetime, and two child sprite pieces.
 */
using UnityEngine;
using Xunit;

public class FallingStalactitesTests : World
{
    static FallStalactiteTrigger Stalactite(Vector3 p, bool armed)
    {
        var s = Make("stalactite", p, typeof(Rigidbody2D), typeof(KillSpawn), typeof(FallStalactiteDisappear));
        s.AddComponent<BoxCollider2D>().isTrigger = true;
        var t = s.AddComponent<FallStalactiteTrigger>();
        t.triggerEnabled = armed;
        t.initialBody = s.GetComponent<Rigidbody2D>();
        var d = t.fallDisappear = s.GetComponent<FallStalactiteDisappear>();
        d.enabled = false;
        d.parent = s;
        d.lifeTime = 1;
        // The pieces are parented before the renderers are collected, so the fade list holds both
        // of them.
        t.secondaryBodies = new[] { Make("a", p, typeof(SpriteRenderer)), Make("b", p, typeof(SpriteRenderer)) };
        foreach (var b in t.secondaryBodies) b.transform.SetParent(s.transform);
        d.sprites = s.GetComponentsInChildren<SpriteRenderer>();
        return t;
    }

    static void Ground(float x)
    {
        var g = Make("ground", new Vector3(x, 0, 0), typeof(BoxCollider2D));
        g.layer = Layers.GROUND;
        // A 10 by 1 ground box, so its top lies at y = 0.5.
        g.GetComponent<BoxCollider2D>().size = new Vector2(10, 1);
    }

    [Fact]
    public void BreaksOnTheGroundPiecesFallFadeAndVanish()
    {
        Ground(0);
        var t = Stalactite(new Vector3(0, 3, 0), true);
        var s = t.gameObject;
        // Dropped from y = 3 at 5 units per second.
        t.initialBody.velocity = new Vector2(0, -5);
        EngineHost.Step(22);
        // After 22 frames it has stopped just above the ground, the main body is gone, KillSpawn
        // is off, and the fade has started.
        Assert.InRange(s.transform.position.y, 0.85f, 1f);
        Assert.True(s.GetComponent<Rigidbody2D>() == null && !s.GetComponent<KillSpawn>().enabled && t.fallDisappear.enabled);
        // Each piece got a Rigidbody2D of mass 30, and its alpha has only just begun to fall.
        foreach (var p in t.secondaryBodies) Assert.Equal(30f, p.GetComponent<Rigidbody2D>().mass);
        Assert.InRange(t.fallDisappear.sprites[0].color.a, 0.9f, 0.99f);
        // It is still alive 40 frames later and destroyed within 15 more, in line with the
        // one-second lifetime.
        EngineHost.Step(40);
        Assert.True(s);
        EngineHost.Step(15);
        Assert.False(s);
    }

    [Fact]
    public void FieldBreaksItWithTheHitEffectButAnUnarmedOneStays()
    {
        var hit = Make("hit", Vector3.zero, typeof(ParticleSystem), typeof(AudioSource),
            typeof(ForceFieldCollision)).GetComponent<ForceFieldCollision>();
        hit.particles = hit.GetComponent<ParticleSystem>();
        hit.sound = hit.GetComponent<AudioSource>();
        var c = Make("field", new Vector3(5, 0, 0), typeof(CircleCollider2D),
            typeof(MoosemanForceFieldController), typeof(MoosemanMarker)).GetComponent<MoosemanForceFieldController>();
        c.enabled = false;
        // The field's collider is listed directly, so it can meet the stalactite at x = 5.
        c.colliders = new Collider2D[] { c.GetComponent<CircleCollider2D>() };
        Ground(-10);
        // The unarmed one rests on the ground at x = -10 but must keep its body and KillSpawn, and
        // its pieces get no bodies.
        var idle = Stalactite(new Vector3(-10, 0, 0), false);
        var t = Stalactite(new Vector3(5, 0.5f, 0), true);
        var death = Make<MoosemanDeath>(new Vector3(9, 0, 0));
        EngineHost.Step(2);
        // The death object at x = 9 must stay where it was.
        Assert.Equal(9f, death.transform.position.x);
        // The hit effect is moved to the broken stalactite's position and plays both particles and
        // sound.
        Assert.True(t.GetComponent<Rigidbody2D>() == null && hit.particles.transform.position == t.transform.position
            && hit.particles.isPlaying && hit.sound.isPlaying);
        Assert.True(idle.GetComponent<Rigidbody2D>() != null && idle.GetComponent<KillSpawn>().enabled
            && idle.secondaryBodies[0].GetComponent<Rigidbody2D>() == null);
    }
}
