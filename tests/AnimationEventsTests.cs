/*
 * Drives the animation-event scripts the way events reach them: as messages sent to one rig
 * GameObject, checking that each script handles only its own event. The first test wires every
 * helper to its own target, sends each event name once, steps a frame and asserts each effect. The
 * second checks which AudioSource each sound helper plays on, and that calls with no clip or a bad
 * index do not disturb those results.
 */
using UnityEngine;
using Xunit;

public class AnimationEventsTests : World
{
    /// <summary>
    /// Makes T on its own object, then parents it under parent. Both sit at the origin, so keeping
    /// the world position changes nothing.
    /// </summary>
    static T Under<T>(GameObject parent) where T : Component
    {
        var c = Make<T>(Vector3.zero);
        c.transform.parent = parent.transform;
        return c;
    }

    [Fact]
    public void EachEventDoesItsOneThing()
    {
        var rig = Make("rig", Vector3.zero, typeof(Animator), typeof(AudioSource));
        var leg = Under<SpriteRenderer>(rig);
        // This second child carries a disabled SimpleSpirit. The final assertion expects its
        // renderer to stay white while the other leg is coloured.
        Under<SpriteRenderer>(rig).gameObject.AddComponent<SimpleSpirit>().enabled = false;
        GameObject other = Make("other", Vector3.zero), wind = Make("wind", Vector3.zero), doomed = Make("doomed", Vector3.zero);
        wind.SetActive(false);
        var dust = Make<ParticleSystem>(Vector3.zero);
        rig.AddComponent<AnimationAuidioPlayer>().audio = rig.GetComponent<AudioSource>();
        rig.AddComponent<AnimationDeleteObject>().deletedObject = doomed;
        rig.AddComponent<AnimationParticleEmitter>().particleSystem = dust;
        rig.AddComponent<DawnAnimationHelper>().windZone = wind;
        var order = rig.AddComponent<VorsaEmergeAnimationUtil>();
        order.sprite = leg;
        order.orderNum = 4.7f;
        rig.AddComponent<SpiderColoringUtil>().color = Color.red;
        rig.AddComponent<SpiderLegAttackActivator>().otherLegs = new[] { other };
        var dark = rig.AddComponent<AnimationDarknessHelper>();
        dark.darkness = leg;
        dark.val = 0.3f;
        // One frame lets the components start, and by then other must already be inactive. So it
        // is ActivateOtherLegs that turns it back on.
        EngineHost.Step(1);
        Assert.False(other.activeSelf);
        // SendMessage defaults to RequireReceiver, so any name that no component handles logs an
        // error.
        foreach (var e in new[] { "PlayAudio", "DeleteObject", "PlayParticles", "StartWind", "SetOrder", "ColorSpiderLegs", "ActivateOtherLegs" })
            rig.SendMessage(e);
        // This frame lets the scheduled destroy of doomed take effect. The leg's order of 4.7 is
        // expected to land as 4, and its colour as red at alpha 0.3.
        EngineHost.Step(1);
        Assert.True(rig.GetComponent<AudioSource>().isPlaying && dust.isPlaying && wind.activeSelf && other.activeSelf && doomed == null);
        Assert.Equal(4, leg.sortingOrder);
        Assert.Equal(new Color(1, 0, 0, 0.3f), leg.color);
        Assert.Equal(Color.white, rig.GetComponentInChildren<SimpleSpirit>().GetComponent<SpriteRenderer>().color);
        // StopParticles is checked without a further frame.
        rig.SendMessage("StopParticles");
        Assert.False(dust.isPlaying);
    }

    [Fact]
    public void SoundHelpersPickTheirSourceAndSkipBadCalls()
    {
        AudioClip a = new AudioClip(), b = new AudioClip();
        var one = Make<PlaySoundHelper>(Vector3.zero);
        var two = Make<PlaySoundHelper2>(Vector3.zero);
        AudioSource oneOut = Under<AudioSource>(one.gameObject), twoOut = Under<AudioSource>(two.gameObject), own = Make<AudioSource>(Vector3.zero);
        two.indexedClips = new[] { new PlaySoundHelper2.VolumeClip { clip = a }, new PlaySoundHelper2.VolumeClip { clip = b, audioSource = own } };
        EngineHost.Step(1);
        one.PlaySoundRandom();
        one.randomClips = new[] { b };
        one.PlaySoundRandom();
        two.PlaySoundIndex(0);
        two.PlaySoundIndex(1);
        two.PlaySoundIndex(2);
        two.PlaySoundRandom();
        // Index 0 has no source of its own and plays on two's child source, while index 1 plays on
        // own. The random pick from two repeats one of these, so the checks hold whichever clip it
        // takes.
        Assert.True(oneOut.lastOneShot == b && twoOut.lastOneShot == a && own.lastOneShot == b);
    }
}
