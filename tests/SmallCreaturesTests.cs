/*
 * Exercises small creatures that react to the player. Walking right at 5 units per second (0.1 per
 * step), the player wakes and then passes a mite, sets off a mangoth zone that plays a sound and
 * flies birds, makes it get up after a delay, and then releases a bear leap. Further tests check
 * eyes that read a position zone, eyes spawned ahead of the player, and spirits that jump, change
 * mass or fly to the player.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class SmallCreaturesTests : World
{
    /// <summary>
    /// Checks the current state of animator layer 0 by name.
    /// </summary>
    static bool Is(Animator a, string s) { return a.GetCurrentAnimatorStateInfo(0).IsName(s); }

    [Fact]
    public void FieldCreaturesReactAsThePlayerWalksBy()
    {
        Make<CameraShake>(Vector3.zero).enabled = false;
        var p = Player(Vector3.zero);
        p.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        var fog = Make<SpiritFogFollow>(new Vector3(0, 9, 0));
        var mite = Zone<MiteSpirit>(new Vector3(2, 0, 0)).gameObject.AddComponent<Animator>();
        var bird = Make("bird", new Vector3(7, 1, 0), typeof(Animator), typeof(AudioSource), typeof(FieldBirdFlight)).GetComponent<FieldBirdFlight>();
        bird.animator = bird.GetComponent<Animator>();
        var m = Zone<MangothGetUptrigger>(new Vector3(6, 0, 0), 2);
        m.mangothAnimator = m.gameObject.AddComponent<Animator>();
        m.audio = m.gameObject.AddComponent<AudioSource>();
        m.birds = new[] { bird };
        m.particles = new[] { Make("dust", Vector3.zero) };
        m.delay = 0.1f;
        var leap = Make<BearLeap>(Vector3.zero);
        leap.bear = Make("bear", Vector3.zero);
        leap.bear.SetActive(false);
        leap.animator = Make<Animator>(Vector3.zero);
        Zone<BearLeapEnableTrigger>(new Vector3(10.5f, 0, 0)).bearLeap = leap;

        Step(15);
        // At x 1.5 the mite zone at x 2 has woken, and the fog sits at the player's position.
        Assert.True(Is(mite, AnimationNames.AWAKE) && fog.transform.position == p.transform.position);
        Step(35);
        // At x 5 the player has left the mite and entered the mangoth zone, which reaches from x 4
        // to x 8.
        Assert.True(Is(mite, AnimationNames.TO_SLEEP) && m.audio.isPlaying && bird.animator.GetBool("Flight"));
        Step(10);
        // Ten steps are 0.2 s, more than the 0.1 s delay before the get-up.
        Assert.True(m.mangothAnimator.GetBool("GetUp"));
        Step(40);
        // At x 10 the player reaches the trigger at x 10.5, which activates the bear and sets
        // Leap.
        Assert.True(leap.bear.activeSelf && leap.animator.GetBool("Leap"));
    }

    [Fact]
    public void EyesFollowThePlayerAcrossTheirZoneAndAppearAhead()
    {
        var p = Player(new Vector3(1, 0, 0));
        p.AddComponent<MoosemanMarker>();
        var zone = Zone<PositionValueNormalizer>(Vector3.zero, 4).gameObject;
        var e = zone.AddComponent<SpiritEyes>();
        e.eyes = Make("eyes", Vector3.zero);
        e.animator = zone.AddComponent<Animator>();
        e.minPosX = -1;
        e.maxPosX = 1;
        var o = zone.AddComponent<OshEyes>();
        o.eyes = Make("osh", Vector3.zero);
        o.minAngle = 10;
        o.maxAngle = 20;
        var path = Make<PathOfEyes>(Vector3.zero);
        path.eyePrefab = Make("eye", new Vector3(0, -50, 0));
        path.spawnTime = 0.1f;
        path.xOffset = 2;
        path.minEyePerDistance = 2;
        path.maxEyePerDistance = 3;
        path.positionTolerance = 0.5f;

        Step(40);
        Assert.True(Is(e.animator, AnimationNames.AWAKE));
        // With the player inside the zone, the eyes must be awake and at the expected local x and
        // angle.
        Assert.Equal(0.5f, e.eyes.transform.localPosition.x, 3);
        Assert.Equal(25f, o.eyes.transform.eulerAngles.z, 2);
        Assert.Equal(2, path.transform.childCount);
        // Eyes are spawned every 0.1 s; two are expected, each at least xOffset 2 ahead of the
        // player at x 1.
        foreach (Transform eye in path.transform) Assert.True(eye.position.x >= 3);
    }

    [Fact]
    public void SpiritsJumpPushAndFlyToThePlayer()
    {
        var p = Player(new Vector3(-10, 0, 0));
        var j = Make("jumper", Vector3.zero, typeof(Rigidbody2D), typeof(SpiritJumperPhysics)).GetComponent<Rigidbody2D>();
        j.GetComponent<SpiritJumperPhysics>().jumpForce = 10;
        var u = Make("pusher", new Vector3(20, 0, 0), typeof(Rigidbody2D), typeof(PusherSpirit)).GetComponent<Rigidbody2D>();
        u.GetComponent<PusherSpirit>().positionToleranceX = 0.5f;
        var w = Make("walker", new Vector3(0, 5, 0), typeof(Animator), typeof(AudioSource), typeof(WalkerSpirit)).GetComponent<WalkerSpirit>();
        w.flyTime = 0.5f;
        w.yOffset = 1;
        w.snapSound = w.GetComponent<AudioSource>();
        var a = w.GetComponent<Animator>();
        Step(5);
        // With the player 10 units away, the jumper does not move.
        Assert.Equal(Vector2.zero, j.velocity);
        p.transform.position = new Vector3(-4, 0, 0);
        u.transform.position = new Vector3(21, 0, 0);
        Step(5);
        // With the player at x -4 the jumper's upward velocity is 0.5, and the pusher at x 21 has
        // mass 20.
        Assert.True(Mathf.Abs(j.velocity.y - 0.5f) < 1e-3f && u.mass == 20);
        u.transform.position = new Vector3(20.4f, 0, 0);
        Step();
        // Moving the pusher to x 20.4 brings its mass back to 1.
        Assert.Equal(1f, u.mass);

        w.FlyTo(p.transform);
        Step(30);
        // After 0.6 s, longer than flyTime 0.5, the walker sits yOffset 1 below the player, plays
        // its snap sound and idles.
        Assert.True(w.transform.position == new Vector3(-4, -1, 0) && w.snapSound.isPlaying && Is(a, AnimationNames.WALKER_IDLE));
    }
}
