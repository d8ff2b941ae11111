/*
 * Walks the player through audio zones and checks the volumes. A play trigger, a position zone
 * that mixes tracks, fades and a ranged volume, and a stop trigger are passed in that order.
 * One-shot zones then set a volume, enable the explore music and fade a track out. Steps are 0.02
 * s and the player moves 0.1 per step.
 */
using UnityEngine;
using Xunit;

public class SoundZonesTests : World
{
    /// <summary>
    /// Makes a looping source that starts playing unless told otherwise.
    /// </summary>
    static AudioSource Track(float volume, bool playing = true)
    {
        var s = Make<AudioSource>(Vector3.zero);
        s.loop = true;
        s.volume = volume;
        if (playing)
            s.Play();
        return s;
    }

    static Rigidbody2D Walker()
    {
        var body = Player(Vector3.zero).GetComponent<Rigidbody2D>();
        body.gameObject.AddComponent<MoosemanMarker>();
        body.velocity = new Vector2(5, 0);
        return body;
    }

    [Fact]
    public void MusicChangesAsThePlayerWalks()
    {
        AudioSource explore = Track(0.8f), cave = Track(0, false), rising = Track(0.2f), falling = Track(0.8f), ranged = Track(1);
        Zone<AudioPlayerTrigger>(Vector3.right * 2).audioSource = cave;
        var zone = Zone<PositionValueNormalizer>(Vector3.right * 5, 2).gameObject;
        var mix = zone.AddComponent<AudioTransitionTrigger>();
        mix.previousAudio = explore;
        mix.prevVolCap = 0.8f;
        mix.newAudio = cave;
        mix.newVolCap = 0.6f;
        zone.AddComponent<AudioFadeIn>().audioSource = rising;
        zone.AddComponent<AudioFadeOut>().audioSource = falling;
        var v = zone.AddComponent<AudioVolumeFromPosition>();
        v.audio = ranged;
        v.startVol = 0.1f;
        v.endVol = 0.5f;
        Zone<AudioStopTrigger>(Vector3.right * 9).audioSource = explore;
        var body = Walker();
        EngineHost.Step(30);
        Assert.True(cave.isPlaying);
        // At x 3 the play trigger at x 2 has started the cave track, and the ranged volume is
        // still untouched.
        Assert.Equal(1f, ranged.volume);
        EngineHost.Step(20);
        body.velocity = Vector2.zero;
        EngineHost.Step(1);
        // At the zone centre (value 0.5) the old track is at 0.8 × 0.5 and the new one at 0.6 ×
        // 0.5.
        Assert.Equal(0.4f, explore.volume, 2);
        Assert.Equal(0.3f, cave.volume, 2);
        Assert.Equal(0.6f, rising.volume, 2);
        Assert.Equal(0.4f, falling.volume, 2);
        // The ranged volume is 0.1 + 0.5 × (0.5 − 0.1) = 0.3.
        Assert.Equal(0.3f, ranged.volume, 2);
        body.velocity = new Vector2(5, 0);
        EngineHost.Step(45);
        // Past the stop trigger at x 9, the explore track is stopped with volume 0, and the cave
        // track is left at its cap of 0.6.
        Assert.False(explore.isPlaying);
        Assert.Equal(0f, explore.volume);
        Assert.Equal(0.6f, cave.volume, 3);
    }

    [Fact]
    public void OneShotZonesSetVolumeStartExploreMusicAndFade()
    {
        var theme = Make<ExploreMusicMarker>(Vector3.zero).gameObject.AddComponent<AudioSource>();
        theme.enabled = false;
        var wind = Track(1);
        var zone = Zone<AudioVolumeTrigger>(Vector3.right * 2);
        zone.audio = wind;
        zone.vol = 0.5f;
        zone.gameObject.AddComponent<ExploreMusicPlayer>();
        zone.gameObject.AddComponent<AudioPlayerTrigger>().audioSource = wind;
        var fade = Zone<AudioFadeOutTrigger>(Vector3.right * 6);
        fade.audioSource = wind;
        fade.fadeSpeed = 1;
        Walker();
        EngineHost.Step(20);
        Assert.True(theme.enabled);
        Assert.Equal(0.5f, wind.volume);
        // 20 steps of 0.02 s give a playback time of 0.4 s.
        Assert.Equal(0.4f, wind.time, 2);
        EngineHost.Step(70);
        // The fade from 0.5 at speed 1 needs 0.5 s, which fits within the steps left after the
        // player reaches x 6.
        Assert.Equal(0f, wind.volume);
    }
}
