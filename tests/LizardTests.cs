/*
 * Builds a lizard with physics, world-change and jump-and-disappear components next to a player
 * who can enter the spirit world, then checks three phases in order. In the human world the lizard
 * stays still; after a spirit-world switch it moves to the spirit layer and walks toward the
 * player; once a force field controller appears on it, it is knocked out. Each phase starts from
 * the state the previous one left behind.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class LizardTests : World
{
    [Fact]
    public void FollowsThePlayerInTheSpiritWorldAndTheFieldKnocksItOut()
    {
        Make<InputManager>(Vector3.zero);
        Make<MoosemanDeath>(Vector3.zero).CleanSubscribers();
        Make<SpiritWorld>(Vector3.zero);
        var hit = Make<ForceFieldCollision>(Vector3.zero);
        hit.particles = Make<ParticleSystem>(Vector3.zero);
        hit.sound = hit.gameObject.AddComponent<AudioSource>();
        var player = Player(new Vector3(3, 0, 0));
        player.AddComponent<MoosemanMarker>();
        var sw = player.AddComponent<MoosemanSpiritWorld>();
        sw.canEnter = true;
        sw.audioOnWorldChange = player.AddComponent<AudioSource>();
        Make<MoosemanColliders>(Vector3.zero).transform.SetParent(player.transform);

        var liz = Make("lizard", Vector3.zero, typeof(Rigidbody2D), typeof(Animator), typeof(BoxCollider2D), typeof(LizardWorldChange));
        var zone = liz.AddComponent<CircleCollider2D>();
        zone.isTrigger = true;
        zone.radius = 6;
        var lp = liz.AddComponent<LizardPhysics>();
        lp.speed = 2;
        lp.rigidbody = liz.GetComponent<Rigidbody2D>();
        lp.animator = liz.GetComponent<Animator>();
        var wc = liz.GetComponent<LizardWorldChange>();
        // Only the spirit layer is set; the human layer keeps its default value.
        wc.colliderObjects = new[] { liz };
        wc.humanLayer = new SingleUnityLayer();
        wc.spiritLayer = new SingleUnityLayer();
        wc.spiritLayer.Set(Layers.SPIRIT_WORLD);
        var sprite = Make("sprite", Vector3.zero, typeof(SpriteRenderer), typeof(SimpleSpirit)).GetComponent<SpriteRenderer>();
        var lj = liz.AddComponent<LizardJumpDisappear>();
        lj.boxCollider = liz.GetComponent<BoxCollider2D>();
        lj.animator = lp.animator;
        lj.rb = lp.rigidbody;
        lj.force = new Vector2(0, 10);
        lj.killSpawn = Make<KillSpawn>(Vector3.zero);
        lj.wolfSplineAttack = Make<WolfSplineAttack>(Vector3.zero);
        lj.wolfSplineAttack.collided = true;
        lj.spiritSprites = new[] { sprite };
        Step(5);
        // The player at x 3 is inside the 6-unit trigger circle, yet no horizontal velocity is
        // expected before the world switch.
        Assert.Equal(0f, lp.rigidbody.velocity.x);

        // The axis is raised for two steps and then dropped, a press followed by a release.
        SetAxis("SpiritWorld", 1);
        Step(2);
        SetAxis("SpiritWorld", 0);
        Step(2);
        Assert.Equal(Layers.SPIRIT_WORLD, liz.layer);
        player.transform.position = new Vector3(-3, 0, 0);
        Step(20);
        // With the player moved to x -3, the expected velocity is minus the speed of 2, toward the
        // player.
        Assert.Equal(-2f, lp.rigidbody.velocity.x);

        var field = Make<MoosemanForceFieldController>(liz.transform.position);
        field.enabled = false;
        // The controller stays disabled and gets its own circle collider at the lizard's position;
        // a single step must be enough to knock the lizard out.
        field.colliders = new Collider2D[] { field.gameObject.AddComponent<CircleCollider2D>() };
        Step();
        Assert.False(lj.boxCollider.enabled || lj.killSpawn.enabled || lj.wolfSplineAttack.enabled);
        Assert.True(lp.animator.GetBool("Dead"));
        Assert.Equal(10f, lp.rigidbody.velocity.y);
        float a = sprite.color.a;
        Step(10);
        // Ten steps later the spirit sprite's alpha must have fallen by 0.08, compared to three
        // decimals.
        Assert.Equal(a - 0.08f, sprite.color.a, 3);
    }
}
