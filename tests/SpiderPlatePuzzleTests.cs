/*
 * Sets up a three-plate puzzle that judges pressed sequences against three combinations. Each
 * correct sequence damages the spider and changes which part of the art is shown in the spirit
 * colour; a wrong one plays a sound. The third success opens the exit and sets the grounds to both
 * worlds, and reaping restores the start. Plates are pressed by teleporting the player onto them
 * and back, and the art colour is read after it has had time to blend.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class SpiderPlatePuzzleTests : World
{
    GameObject player;
    SpiderPressurePlateManager mgr;
    SpiderDamage dmg;

    /// <summary>
    /// Shorthands that make a component or an empty object at the origin.
    /// </summary>
    static T M<T>() where T : Component { return Make<T>(Vector3.zero); }
    static GameObject G(string n) { return Make(n, Vector3.zero); }

    void Scene()
    {
        player = Player(new Vector3(-10, 0, 0));
        player.AddComponent<MoosemanMarker>();
        M<CameraShake>().enabled = false;
        var death = Make("death", Vector3.zero, typeof(Animator), typeof(AudioSource), typeof(DeathEffect), typeof(MoosemanDeath));
        death.GetComponent<DeathEffect>().audioSource = death.GetComponent<AudioSource>();
        death.GetComponent<MoosemanDeath>().CleanSubscribers();
        M<InputManager>();
        M<MoosemanSpiritWorld>().inSpiritWorld = true;
        mgr = M<SpiderPressurePlateManager>();
        var art = mgr.puzzleArt = M<SpiderPuzzleArt>();
        art.part1 = new[] { M<SpriteRenderer>() };
        art.part2 = new[] { M<SpriteRenderer>() };
        art.part3 = new[] { M<SpriteRenderer>() };
        art.humanColor = Color.white;
        art.spiritColor = Color.red;
        art.speed = 5;
        mgr.combination1 = new[] { 2, 0, 1 };
        mgr.combination2 = new[] { 1, 2, 0 };
        mgr.combination3 = new[] { 0, 1, 2 };
        mgr.wrongSound = mgr.gameObject.AddComponent<AudioSource>();
        mgr.pressurePlates = new PressurePlate[3];
        for (int i = 0; i < 3; i++)
        {
            // Plates sit at x 0, 5 and 10, and each one reports its index to the manager.
            var p = mgr.pressurePlates[i] = Zone<PressurePlate>(new Vector3(i * 5, 0, 0));
            p.animator = p.gameObject.AddComponent<Animator>();
            var e = p.gameObject.AddComponent<SpiderPressurePlateElement>();
            e.id = i;
            e.manager = mgr;
            p.action = e;
        }
        dmg = mgr.spiderDamage = M<SpiderDamage>();
        dmg.retinas = new[] { M<SpriteRenderer>(), M<SpriteRenderer>(), M<SpriteRenderer>() };
        // Retinas are reset before the animators and other damage targets are assigned.
        dmg.ResetDamage();
        dmg.bigSpiderAnimator = M<Animator>();
        dmg.headAnimator = M<Animator>();
        dmg.soundAnimator = M<Animator>();
        dmg.attackManagers = new SpiderAttackManager[0];
        dmg.tusks = new HumanObject[0];
        dmg.damageParticles = G("particles");
        dmg.grounds = new[] { G("ground") };
        dmg.humanFloor = G("human");
        dmg.spiritFloor = G("spirit");
        dmg.exit = G("exit");
        dmg.exit.SetActive(false);
        dmg.spiderDies = dmg.gameObject.AddComponent<AudioSource>();
        Step(1);
    }

    void Press(params int[] plates)
    {
        foreach (int i in plates)
        {
            // Each press is one step on the plate and one step back at x -10, so every plate sees
            // an entry and an exit.
            player.transform.position = new Vector3(i * 5, 0, 0);
            Step(1);
            player.transform.position = new Vector3(-10, 0, 0);
            Step(1);
        }
    }

    /// <summary>Green of the art part's tint: 1 in the human colour, near 0 in the spirit colour.</summary>
    float Green(System.Func<SpiderPuzzleArt, SpriteRenderer[]> part)
    {
        // Twenty steps give the colour blend, at speed 5, time to settle.
        Step(20);
        return part(mgr.puzzleArt)[0].color.g;
    }

    [Fact]
    public void ThreeCombinationsInTurnDamageTheSpiderAndTheThirdSolvesIt()
    {
        Scene();
        Assert.True(Green(a => a.part3) < 0.2f);
        MoosemanSpiritWorld.Instance.inSpiritWorld = false;
        // 2, 0, 1 is the first combination, and in the human world part 3 must turn white.
        Press(2, 0, 1);
        Assert.True(Green(a => a.part3) > 0.99f);
        MoosemanSpiritWorld.Instance.inSpiritWorld = true;
        Assert.True(Green(a => a.part1) < 0.2f);
        Assert.Equal(Color.white, dmg.retinas[0].color);
        Assert.True(dmg.headAnimator.GetBool("Damage") && dmg.bigSpiderAnimator.GetBool("Damage"));
        Assert.True(mgr.pressurePlates[0].animator.GetBool(AnimationNames.RELEASE));
        // 0, 1, 2 is not the second combination (1, 2, 0), so it is rejected and the second retina
        // stays red.
        Press(0, 1, 2);
        Assert.True(mgr.wrongSound.isPlaying);
        Assert.Equal(Color.red, dmg.retinas[1].color);
        Press(1, 2, 0);
        Assert.Equal(Color.white, dmg.retinas[1].color);
        Assert.False(dmg.exit.activeSelf);
        Press(0, 1, 2);
        Assert.Equal(Color.red, dmg.retinas[2].color);
        // The third combination, 0, 1, 2, opens the exit, plays the death sound and sets End.
        Assert.True(dmg.exit.activeSelf && dmg.spiderDies.isPlaying && dmg.bigSpiderAnimator.GetBool("End"));
        Assert.Equal(Layers.BOTH_WORLDS, dmg.grounds[0].layer);
        MoosemanDeath.Instance.Reap();
        // After reaping in the spirit world, part 3 is back in the spirit colour.
        Assert.True(Green(a => a.part3) < 0.2f);
    }

    [Fact]
    public void SteppingAgainOnAPressedPlateDoesNotCount()
    {
        Scene();
        // The repeated 2 is ignored, so the presses count as 2, 0, 1, the first combination.
        Press(2, 2, 0, 1);
        Assert.Equal(Color.white, dmg.retinas[0].color);
    }
}
