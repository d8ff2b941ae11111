/*
 * Checks MoosemanForceFieldController. Releasing Fire toggles the field, which switches its
 * colliders, animator bools and sounds. A hit on a bounce trigger or a solid collider ends the
 * field. The constructor builds a player with a 6 by 6 field box that forwards contacts through
 * ForceFieldCollisionProxy, plus a field sound that ramps toward maxVol at volSpeed.
 */
using UnityEngine;
using Xunit;

public class ForceFieldTests : World
{
    readonly MoosemanForceFieldController c;

    public ForceFieldTests()
    {
        Make<InputManager>(Vector3.zero);
        var p = Player(Vector3.zero);
        p.AddComponent<MoosemanSpiritWorld>();
        p.AddComponent<Animator>();
        c = p.AddComponent<MoosemanForceFieldController>();
        c.enableSound = p.AddComponent<AudioSource>();
        var box = Make("field", Vector3.zero, typeof(ForceFieldCollisionProxy), typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
        box.transform.SetParent(p.transform);
        box.GetComponent<ForceFieldCollisionProxy>().controller = c;
        box.size = new Vector2(6, 6);
        c.colliders = new Collider2D[] { box };
        c.fieldSound = Make("sound", Vector3.zero, typeof(AudioSource)).AddComponent<MoosemanForceFieldSound>();
        c.fieldSound.audioSource = c.fieldSound.GetComponent<AudioSource>();
        c.fieldSound.maxVol = 1;
        c.fieldSound.volSpeed = 2;
        EngineHost.Step(1);
    }

    /// <summary>
    /// Holds Fire for frames, then releases it and runs after more frames. Fire(0) only releases a
    /// button that is already held.
    /// </summary>
    static void Fire(int frames, int after = 1)
    {
        EngineHost.SetAxis("Fire", 1);
        EngineHost.Step(frames);
        EngineHost.SetAxis("Fire", 0);
        EngineHost.Step(after);
    }

    [Fact]
    public void FireReleaseTogglesTheField()
    {
        var anim = c.GetComponent<Animator>();
        var sound = c.fieldSound.audioSource;
        Assert.False(c.colliders[0].enabled);

        // Ten frames of holding don't turn the field on; only the release does.
        EngineHost.SetAxis("Fire", 1);
        EngineHost.Step(10);
        Assert.False(c.ForceFieldActivated);
        Fire(0);
        Assert.True(c.ForceFieldActivated);
        Assert.True(c.colliders[0].enabled);
        Assert.True(anim.GetBool("EnableField"));
        Assert.True(c.enableSound.isPlaying);
        // 50 frames later the looping sound is playing and has reached maxVol 1.
        EngineHost.Step(50);
        Assert.True(sound.isPlaying);
        Assert.True(sound.volume >= 1f);

        // A second press and release turns the field off, sets DisableField and stops the loop.
        Fire(10, 50);
        Assert.False(c.ForceFieldActivated);
        Assert.False(c.colliders[0].enabled);
        Assert.True(anim.GetBool("DisableField"));
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void HitsEndTheFieldAndPlayTheEffectOnce()
    {
        var fx = Make<ForceFieldCollision>(Vector3.zero);
        fx.particles = Make<ParticleSystem>(Vector3.zero);
        fx.sound = fx.gameObject.AddComponent<AudioSource>();
        // The bounce trigger at x = 2.5 lies inside the 6 by 6 box, which reaches x = 3.
        var t = Zone<SplineChudBounceTrigger>(new Vector3(2.5f, 0, 0));
        t.bounceParticles = Make<ParticleSystem>(Vector3.zero);
        t.splineWalker = Make<SplineWalker>(Vector3.zero);
        t.splineWalker.enabled = false;
        EngineHost.Step(5);
        // The hit plays the particles at the trigger's position, leaves the effect sound silent
        // and ends the field.
        Fire(5, 2);
        Assert.True(fx.particles.isPlaying);
        Assert.Equal(new Vector3(2.5f, 0, 0), fx.particles.transform.position);
        Assert.False(fx.sound.isPlaying);
        Assert.False(c.ForceFieldActivated);
    }

    [Fact]
    public void ASolidHitEndsTheField()
    {
        // A plain, non-trigger box inside the field also ends it.
        Make("rock", new Vector3(2.5f, 0, 0), typeof(BoxCollider2D));
        EngineHost.Step(5);
        Fire(5, 2);
        Assert.False(c.ForceFieldActivated);
    }
}
