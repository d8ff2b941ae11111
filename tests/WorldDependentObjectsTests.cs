/*
 * Tests how objects change when the player switches between the human and spirit worlds. The
 * constructor builds the player with a switching component that is allowed to enter, plus an input
 * manager and a SpiritWorld object. Switch drives the change through the "SpiritWorld" input axis,
 * while M creates test objects and A reads their sprite alpha. Both objects made before a switch
 * and objects made after one are checked.
 */
using System;
using UnityEngine;
using Xunit;

public class WorldDependentObjectsTests : World
{
    public WorldDependentObjectsTests()
    {
        Make<InputManager>(Vector3.zero);
        var p = Player(Vector3.zero);
        p.AddComponent<MoosemanMarker>();
        var w = p.AddComponent<MoosemanSpiritWorld>();
        w.audioOnWorldChange = p.AddComponent<AudioSource>();
        w.canEnter = true;
        Make("colliders", Vector3.zero, typeof(MoosemanColliders)).transform.SetParent(p.transform);
        Make<SpiritWorld>(Vector3.zero);
    }

    static T M<T>(params Type[] with) where T : Component { return Make(typeof(T).Name, Vector3.zero, with).AddComponent<T>(); }

    static void Switch(int after)
    {
        // The axis is held for two steps and then released, and the remaining steps let fades
        // finish; each call flips the world, so two calls return to the human world.
        EngineHost.SetAxis("SpiritWorld", 1);
        EngineHost.Step(2);
        EngineHost.SetAxis("SpiritWorld", 0);
        EngineHost.Step(after);
    }

    static float A(Component c) { return c.GetComponent<SpriteRenderer>().color.a; }

    [Fact]
    public void SpiritsFadeInAndHumansOutThenBack()
    {
        var spirit = M<SimpleSpirit>(typeof(SpriteRenderer));
        var human = M<HumanObject>(typeof(SpriteRenderer), typeof(EasySprite_Color));
        var tree = M<ThinTreeSpirit>(typeof(AudioSource));
        tree.rotationAudio = tree.GetComponent<AudioSource>();
        tree.rotationSpeed = 90;
        var blend = M<SpiritAndHuman>(typeof(SpriteRenderer));
        blend.humanColor = Color.red;
        blend.spiritColor = Color.blue;
        EngineHost.Step(5);
        Assert.Equal(0f, A(spirit));
        Assert.Equal(1f, A(human));

        Switch(150);
        Assert.Equal(1f, A(spirit));
        Assert.Equal(0f, A(human));
        Assert.True(tree.rotationAudio.isPlaying);
        // The blend's spirit colour is blue, so a blue channel near 1 means it has moved over to
        // spiritColor.
        Assert.True(blend.GetComponent<SpriteRenderer>().color.b > 0.98f);

        Switch(150);
        Assert.Equal(0f, A(spirit));
        Assert.Equal(1f, A(human));
        Assert.False(tree.rotationAudio.isPlaying);
    }

    [Fact]
    public void LateObjectsTakeTheWorldAndTheirOwnWayOfShowing()
    {
        EngineHost.Step(1);
        // The objects below are created after the switch, so they must pick up the current spirit
        // world on their own.
        Switch(1);
        var light = M<LightSFSpirit>(typeof(SFLight));
        light.ignoreParentSpeed = true;
        light.alphaSpeed = 50;
        var clamp = M<SpiritAlphaClamp>(typeof(SpriteRenderer));
        clamp.minAlpha = 0.2f;
        clamp.maxAlpha = 0.7f;
        // Alpha starts at 0, below minAlpha, so a value of 0.7 after the steps shows that the
        // clamp applies maxAlpha in the spirit world.
        clamp.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        var dissolve = M<SpriteColorFX.SpriteColorDissolve>(typeof(SpriteRenderer));
        dissolve.transform.SetParent(M<SpiritHeadman>().transform);
        var grass = M<EasySprite_Grass>(typeof(HumanGrassObject));
        var boid = M<MeshRenderer>(typeof(BoidSFSpirit));
        EngineHost.Step(1);
        Assert.Equal(1f, light.GetComponent<SFLight>().intensity);
        EngineHost.Step(150);
        Assert.Equal(0.7f, A(clamp));
        Assert.Equal(0f, dissolve.dissolveAmount);
        Assert.Equal(0f, grass._Alpha);

        Switch(150);
        Assert.Equal(0.2f, A(clamp));
        Assert.Equal(0f, light.GetComponent<SFLight>().intensity);
        Assert.Equal(1f, dissolve.dissolveAmount);
        Assert.Equal(1f, grass._Alpha);
        Assert.Equal(new Color(0, 0, 0, 0), boid.material.GetColor("_Glow"));
    }
}
