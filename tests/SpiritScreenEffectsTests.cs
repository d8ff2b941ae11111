/*
 * Checks that the camera's screen effects follow the player into and out of the spirit world, and
 * that trigger zones set vignette and bloom from the player's position. The constructor builds a
 * main camera with vignette, noise and bloom effects and a CameraSpiritWorld holding target
 * amounts and speed 2. It also builds an input manager and a player who may enter the spirit
 * world. It then steps once so the components start. Switch toggles the world through the input
 * axis, and At moves the player into the zones.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SpiritScreenEffectsTests : World
{
    readonly GameObject player, cam;
    readonly VignetteAndChromaticAberration vac;
    readonly BloomAndFlares bloom;

    public SpiritScreenEffectsTests()
    {
        cam = Make("cam", new Vector3(0, 0, -10), typeof(Camera), typeof(VignetteAndChromaticAberration),
            typeof(NoiseAndScratches), typeof(BloomAndFlares));
        cam.tag = "MainCamera";
        vac = cam.GetComponent<VignetteAndChromaticAberration>();
        bloom = cam.GetComponent<BloomAndFlares>();
        var csw = cam.AddComponent<CameraSpiritWorld>();
        csw.abberationAmount = 0.5f;
        csw.bloomIntensity = 1;
        csw.scratchIntensity = 0.1f;
        csw.speed = 2;
        Make<InputManager>(Vector3.zero);
        // The player starts at x = -50, outside the zones later placed at 0 and 20, until At moves
        // it.
        player = Player(new Vector3(-50, 0, 0));
        player.AddComponent<MoosemanMarker>();
        var w = player.AddComponent<MoosemanSpiritWorld>();
        w.audioOnWorldChange = player.AddComponent<AudioSource>();
        w.canEnter = true;
        Make("colliders", Vector3.zero, typeof(MoosemanColliders)).transform.SetParent(player.transform);
        EngineHost.Step(1);
    }

    /// <summary>
    /// Holds the SpiritWorld axis for two steps and releases it, which toggles the world, then
    /// steps `after` frames so the effects can ramp.
    /// </summary>
    static void Switch(int after)
    {
        EngineHost.SetAxis("SpiritWorld", 1);
        EngineHost.Step(2);
        EngineHost.SetAxis("SpiritWorld", 0);
        EngineHost.Step(after);
    }

    [Fact]
    public void EffectsRampInAndOutWithTheWorld()
    {
        var nas = cam.GetComponent<NoiseAndScratches>();
        Switch(5);
        // Five frames in, aberration and bloom are only partway to their targets of 0.5 and 1,
        // while the scratch maximum is already at its full 0.1.
        Assert.InRange(vac.chromaticAberration, 0.1f, 0.3f);
        Assert.InRange(bloom.bloomIntensity, 0.1f, 0.3f);
        Assert.Equal(0.1f, nas.scratchIntensityMax);
        EngineHost.Step(50);
        // Fifty frames later both have reached their targets.
        Assert.Equal(0.5f, vac.chromaticAberration);
        Assert.Equal(1f, bloom.bloomIntensity, 3);

        // Switching back and waiting 55 frames takes all three effects to zero.
        Switch(55);
        Assert.Equal(0f, nas.scratchIntensityMax);
        Assert.Equal(0f, vac.chromaticAberration);
        Assert.Equal(0f, bloom.bloomIntensity);
    }

    /// <summary>
    /// Steps after the move so the trigger zones can see the player at its new position.
    /// </summary>
    void At(float x, int frames = 2)
    {
        player.transform.position = new Vector3(x, 0, 0);
        EngineHost.Step(frames);
    }

    [Fact]
    public void ZonesSetVignetteAndBloomByPosition()
    {
        var v = Zone<PositionValueNormalizer>(Vector3.zero, 4).gameObject.AddComponent<VignetteFromPosition>();
        v.minVignette = 0.1f;
        v.maxVignette = 0.5f;
        var b = Zone<BloomIntensityTrigger>(new Vector3(20, 0, 0), 4);
        b.csw = cam.GetComponent<CameraSpiritWorld>();
        b.end = 2;

        At(1);
        // At x = 1 inside the size-4 normalizer zone, the expected vignette intensity of 0.4 lies
        // between minVignette 0.1 and maxVignette 0.5.
        Assert.Equal(0.4f, vac.intensity, 4);
        At(21);
        // The player enters the bloom zone at x = 21, then sits one frame at x = 19, where the
        // bloom is expected to be 0.5.
        At(19, 1);
        Assert.Equal(0.5f, bloom.bloomIntensity, 4);
    }
}
