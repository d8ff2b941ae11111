/*
 * Checks that SoundManager maps a volume onto the mixer's master parameter and that
 * DataPersistence saves options across a scene reload. The constructor points the persistent data
 * path at a new temporary directory, registers a "menu" scene whose builder makes a fresh mixer
 * and the audio object, and loads that scene. Master reads the mixer's masterVolume and fails if
 * it is missing.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;

public class VolumeTests : World
{
    AudioMixer mixer;

    public VolumeTests()
    {
        // A fresh directory for each test instance means no options are saved at first; the second
        // test expects the defaults (null, 0).
        EngineHost.PersistentDataPath = System.IO.Directory.CreateTempSubdirectory().FullName;
        EngineHost.RegisterScene("menu", 1, () =>
        {
            // Each load makes a new mixer, so the reload test shows that the saved volume is
            // applied again.
            mixer = new AudioMixer();
            var go = Make("audio", Vector3.zero, typeof(DataPersistence), typeof(MixerSetup), typeof(SoundManager));
            go.GetComponent<MixerSetup>().mixer = mixer;
            var sound = go.GetComponent<SoundManager>();
            sound.masterMixer = mixer;
            sound.minVol = -80;
            sound.maxVol = 0;
        });
        SceneManager.LoadScene("menu");
        EngineHost.Step(1);
    }

    float Master()
    {
        Assert.True(mixer.GetFloat("masterVolume", out var v));
        return v;
    }
    static SoundManager Sound => SingletonBehaviour<SoundManager>.Instance;
    static DataPersistence Data => SingletonBehaviour<DataPersistence>.Instance;

    [Fact]
    public void VolumeSetsMixerAndOptionsSurviveReload()
    {
        Assert.Equal("Normal", mixer.currentSnapshot.name);
        Sound.SetVolume(0.25f);
        // The volume maps linearly between minVol and maxVol: -80 + 0.25 × 80 = -60.
        Assert.Equal(-60f, Master());
        Data.SaveOptions(new OptionsData { language = "ru-RU", volume = 0.25f });

        SceneManager.LoadScene("menu");
        EngineHost.Step(1);
        Assert.Equal(-60f, Master());
        var o = Data.LoadOptions();
        Assert.Equal(("ru-RU", 0.25f), (o.language, o.volume));
    }

    [Fact]
    public void ZeroMutesHardAndMuteRestoresLastVolume()
    {
        var o = Data.LoadOptions();
        Assert.Equal((null, 0f), (o.language, o.volume));
        Sound.SetVolume(0);
        // A volume of zero gives -255555 instead of minVol, and muting gives -250000; unmuting
        // then restores 0, the level set by volume 1.
        Assert.Equal(-255555f, Master());
        Sound.SetVolume(1);
        Sound.Mute();
        Assert.Equal(-250000f, Master());
        Sound.Unmute();
        Assert.Equal(0f, Master());
    }
}
