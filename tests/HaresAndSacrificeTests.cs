/*
 * Checks the hare and vorsa sacrifice. With the force field active, the player running right
 * drives three hares to the hungry vorsa. The vorsa kills them all, ends with KillCount 3, shows
 * the collectible and plays the stop audio. A second test checks the target that Flip and Run set.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class HaresAndSacrificeTests : World
{
    static AudioFadeInOut Fade()
    {
        var f = Make<AudioFadeInOut>(Vector3.zero);
        f.newAudio = f.gameObject.AddComponent<AudioSource>();
        return f;
    }

    /// <summary>
    /// Each hare runs between x = -10 and x = 20 with a trigger zone on its own spot, wired back to
    /// it.
    /// </summary>
    static Hare Hare(float x)
    {
        var h = Make("hare", new Vector3(x, 0, 0), typeof(Animator), typeof(Rigidbody2D), typeof(Hare)).GetComponent<Hare>();
        h.speed = 5;
        h.stoppingSpeed = 1;
        h.distance = 20;
        h.deathToleranceX = 0.5f;
        h.leftBound = Make("l", new Vector3(-10, 0, 0)).transform;
        h.rightBoud = Make("r", new Vector3(20, 0, 0)).transform;
        h.trigger = Zone<HareTrigger>(new Vector3(x, 0, 0));
        h.trigger.hare = h;
        return h;
    }

    [Fact]
    public void ForceFieldDrivesHaresToTheHungryVorsaAndThreeShowTheCollectible()
    {
        var player = Player(new Vector3(-3, 0, 0));
        player.AddComponent<MoosemanMarker>();
        var forceField = Make<MoosemanForceFieldController>(Vector3.zero);
        forceField.enabled = false;
        // The field is flagged active directly; the hares react to that flag.
        forceField.ForceFieldActivated = true;
        var vorsa = Make("vorsa", new Vector3(10, 0, 0), typeof(Animator), typeof(Vorsa)).GetComponent<Vorsa>();
        vorsa.collectible = Make("bone", Vector3.zero);
        vorsa.collectible.SetActive(false);
        vorsa.sacrificeStart = Fade();
        vorsa.sacrificeStop = Fade();
        vorsa.scareDistance = 5;
        var hares = new[] { Hare(0), Hare(2), Hare(4) };
        Step(1);
        // Hunger starts after one frame, so every component has started first.
        vorsa.StartHunger();
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        Step(150);
        Assert.All(hares, h => Assert.False(h.gameObject.activeSelf));
        Assert.Equal(3, vorsa.GetComponent<Animator>().GetInteger("KillCount"));
        Assert.True(vorsa.collectible.activeSelf && vorsa.sacrificeStop.newAudio.isPlaying);
    }

    [Fact]
    public void AFlipKeepsTheRunDistanceWhateverTheScale()
    {
        Make("vorsa", new Vector3(10, 0, 0), typeof(Animator), typeof(Vorsa));
        var hare = Hare(0);
        // With scale -2, after Flip, Run(0.25) targets 0 - 0.25 × 20 = -5; the scale's size 2
        // doesn't change the distance.
        hare.transform.localScale = new Vector3(-2, 1, 1);
        Step(1);
        hare.Flip();
        hare.Run(0.25f);
        Assert.Equal(-5f, hare.targetX);
    }
}
