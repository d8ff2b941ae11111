/*
 * Checks the ambient scenery scripts: the bouncing and scrolling fog, a creeping and falling water
 * drop, birds and particle effects that remove themselves, and sprite alpha flicker, sprite
 * copying and sorting layers. Each test builds objects through World's Make helpers and sets the
 * scripts' public fields. It then advances the engine a fixed number of frames with
 * EngineHost.Step and asserts on positions, playing state, destruction, colours or sorting. The
 * expected numbers depend on those frame counts, so changing a Step count or a speed shifts them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AmbientSceneryTests : World
{
    /// <summary>
    /// Builds a GameObject named after T with local scale sx by sy, and the SpriteRenderer is
    /// already there when T is added. The fog test's child-offset assertion expects the x scale of
    /// 2 given here.
    /// </summary>
    static T Sprite<T>(float sx = 1, float sy = 1) where T : Component
    {
        var go = Make(typeof(T).Name, Vector3.zero, typeof(SpriteRenderer));
        go.transform.localScale = new Vector3(sx, sy, 1);
        return go.AddComponent<T>();
    }

    [Fact]
    public void FogAndLightShaftsMoveAndLoop()
    {
        var fb = Make<FogBounce>(Vector3.zero);
        fb.anchor = Make("anchor", new Vector3(5, 0, 0)).transform;
        fb.distance = 1;
        fb.speed = 5;
        var fog = Sprite<FogScroller>(2);
        fog.scrollSpeed = 1;
        var shaft = Sprite<LightShaftScroller>(1, 4);
        shaft.scrollSpeed = 1;
        // Samples start after 61 frames. The 50 x readings that follow must reach both ends of
        // anchor x 5 plus or minus distance 1, about 4 and 6, within the small margins of the two
        // ranges.
        EngineHost.Step(61);
        var b = new float[50];
        for (int i = 0; i < 50; i++)
        {
            EngineHost.Step();
            b[i] = fb.transform.position.x;
        }
        Assert.InRange(b.Min(), 3.85f, 4.05f);
        Assert.InRange(b.Max(), 5.95f, 6.15f);
        // With scrollSpeed 1, the fog is expected at 0.2 along x and the light shaft at 0.2 down
        // its local y. The fog's first child is expected exactly 2 units to the right, matching
        // its x scale.
        Assert.Equal(0.2f, fog.transform.position.x, 2);
        Assert.Equal(-0.2f, shaft.transform.localPosition.y, 2);
        Assert.Equal(fog.transform.position.x + 2, fog.transform.GetChild(0).position.x, 3);
    }

    [Fact]
    public void DropCreepsFallsAndRestartsWithItsSound()
    {
        var d = Make<WaterDrop>(new Vector3(0, 1, 0));
        d.creepSpeed = 1;
        d.creepDistance = 0.2f;
        d.fallSpeed = 1;
        d.fallAcceleration = 10;
        d.killY = -1;
        d.waterDrop = d.gameObject.AddComponent<AudioSource>();
        EngineHost.Step(10);
        // After 10 frames the drop has crept its full creepDistance of 0.2 down from its start
        // height of 1.
        Assert.Equal(0.8f, d.transform.localPosition.y, 3);
        EngineHost.Step(26);
        // Twenty-six frames later the drop has passed killY -1 and is back at its start height of
        // 1, with its AudioSource playing.
        Assert.True(d.waterDrop.isPlaying);
        Assert.Equal(1f, d.transform.localPosition.y);
    }

    [Fact]
    public void BirdsAndSpentParticlesAreRemoved()
    {
        var bird = Make<BirdFlight>(Vector3.zero);
        bird.speedX = 1;
        bird.speedY = 5;
        bird.destructionY = 1;
        var ps = Make<ParticleSystem>(Vector3.zero);
        var fx = Make("fx", Vector3.zero);
        fx.SetActive(false);
        fx.AddComponent<ParticleSystemPlayOnEnable>().particleSystems = new[] { ps };
        fx.AddComponent<ParticleSystemDestroyer>().particleSystem = ps;
        // fx starts inactive, so the play-on-enable component has not yet started ps. The bird
        // must survive 9 frames and be gone 2 frames later, after it passes destructionY 1.
        EngineHost.Step(9);
        Assert.True(bird);
        EngineHost.Step(2);
        Assert.False(bird);
        // Activating fx should start ps. Stopping ps must then get fx destroyed within one frame.
        fx.SetActive(true);
        EngineHost.Step(5);
        Assert.True(ps.isPlaying);
        Assert.True(fx);
        ps.Stop();
        EngineHost.Step();
        Assert.False(fx);
    }

    [Fact]
    public void SpritesFlickerCopyAndSort()
    {
        // A fixed seed makes the random alphas repeatable, so the check for more than 5 distinct
        // values among 10 is stable.
        EngineHost.Seed(2);
        var a = Sprite<SpriteAlphaRandomizer>();
        a.min = 0.2f;
        a.max = 0.4f;
        var sr = a.GetComponent<SpriteRenderer>();
        var e = Make("e", Vector3.zero, typeof(EasySprite_Color), typeof(EasyColorAlphaRandomizer)).GetComponent<EasyColorAlphaRandomizer>();
        e.min = 0.5f;
        e.max = 0.6f;
        var proto = Make<SpriteRenderer>(Vector3.zero);
        var copy = Sprite<SpriteCopy>();
        copy.prototype = proto;
        var trail = Make("trail", Vector3.zero, typeof(TrailRenderer), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        trail.sortingLayerName = "FG";
        trail.sortingOrder = 7;
        var t = trail.gameObject.AddComponent<TrailRendererSortingOrder>().GetComponent<TrailRenderer>();
        var pr = Make("p", Vector3.zero, typeof(ParticleSystemRenderer), typeof(ParticleSortingOrder)).GetComponent<ParticleSystemRenderer>();
        var al = new float[10];
        for (int i = 0; i < 10; i++)
        {
            // A fresh sprite each frame checks that the copy picks up the prototype's sprite in
            // that same frame.
            proto.sprite = new Sprite();
            EngineHost.Step();
            al[i] = sr.color.a;
            Assert.InRange(e.GetComponent<EasySprite_Color>()._Alpha, 0.5f, 0.6f);
            Assert.Same(proto.sprite, copy.GetComponent<SpriteRenderer>().sprite);
        }
        Assert.True(al.All(x => x >= 0.2f && x <= 0.4f) && al.Distinct().Count() > 5);
        // The trail is expected to take its SpriteRenderer's FG layer and order 7, while the
        // particle renderer is expected on BG at order 82.
        Assert.Equal(("FG", 7, "BG", 82), (t.sortingLayerName, t.sortingOrder, pr.sortingLayerName, pr.sortingOrder));
    }
}
