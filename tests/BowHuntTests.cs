/*
 * Tests bow hunting. The bow draws while the SpiritWorld axis is held and fires an arrow whose
 * launch velocity grows with draw time, and a hit enables a moose fall object; a third test checks
 * that a hiding place halts an aware moose until the player leaves it. Bow builds the whole rig by
 * hand: a marked player, input, an arrow prefab hierarchy placed at (100,100), the bow animator
 * and a death object. Shoot runs one draw-and-release cycle and returns the velocity of the arrow
 * under the container's first child.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class BowHuntTests : World
{
    static PeraArrowShot Bow()
    {
        Player(Vector3.zero).AddComponent<MoosemanMarker>();
        Make<InputManager>(Vector3.zero);
        var far = new Vector3(100, 100, 0);
        // Prefab hierarchy: a root, a body with rigidbody and collider, a visual child and a
        // trigger child. PeraArrow takes its references from these.
        var root = Make("Arrow", far);
        var body = Make("body", far, typeof(Rigidbody2D), typeof(BoxCollider2D));
        body.transform.SetParent(root.transform);
        Make("visual", far, typeof(SpriteRenderer)).transform.SetParent(body.transform);
        var hit = Make("ArrowTrigger", far, typeof(BoxCollider2D));
        hit.GetComponent<BoxCollider2D>().isTrigger = true;
        hit.transform.SetParent(body.transform);
        var arrow = body.AddComponent<PeraArrow>();
        arrow.rigidbody = body.GetComponent<Rigidbody2D>();
        // GetChild(0) is the visual, because it was parented to the body before the trigger.
        arrow.visual = body.transform.GetChild(0);
        arrow.collider1 = body.GetComponent<BoxCollider2D>();
        var bow = Make("bow", Vector3.zero, typeof(Animator), typeof(PeraArrowShot)).GetComponent<PeraArrowShot>();
        bow.peraAnimator = bow.GetComponent<Animator>();
        bow.arrowPrefab = root;
        bow.arrowContainer = Make("arrows", Vector3.zero).transform;
        bow.maxArrows = 2;
        bow.bowstringTime = 0.4f;
        bow.minForce = new Vector2(2, 1);
        bow.maxForce = new Vector2(10, 4);
        bow.xForceRandomCoeff = bow.yForceRandomCoeff = 1;
        var death = Make("death", Vector3.zero, typeof(Animator), typeof(AudioSource), typeof(DeathEffect), typeof(MoosemanDeath));
        death.GetComponent<DeathEffect>().audioSource = death.GetComponent<AudioSource>();
        death.GetComponent<MoosemanDeath>().CleanSubscribers();
        return bow;
    }

    static Vector2 Shoot(PeraArrowShot bow, int drawFrames)
    {
        SetAxis("SpiritWorld", 1);
        Step(drawFrames);
        SetAxis("SpiritWorld", 0);
        // Releasing the axis must have started the shot animation. ReadyToShoot is then called
        // directly, and the arrow is spawned within the next step.
        Assert.True(bow.peraAnimator.GetBool("PeraShotStart"));
        bow.ReadyToShoot();
        Step(1);
        return bow.arrowContainer.GetChild(0).GetComponentInChildren<PeraArrow>().rigidbody.velocity;
    }

    [Fact]
    public void FullDrawShootsAtMaxForceAndTheHitMooseFalls()
    {
        var bow = Bow();
        var fall = Make("fall", Vector3.zero);
        fall.SetActive(false);
        Zone<MooseShotAnimationEnable>(new Vector3(5, 2, 0)).animationObject = fall;
        // A 30-frame draw reaches full strength, so the launch velocity equals maxForce (10,4).
        Assert.Equal(new Vector2(10, 4), Shoot(bow, 30));
        Step(30);
        Assert.True(fall.activeSelf);
        // The arrow is gone after the hit, leaving the container empty.
        Assert.Equal(0, bow.arrowContainer.childCount);
        // Mirroring the marked player flips only the x component of the launch, giving (-10,4).
        MoosemanMarker.Instance.transform.localScale = new Vector3(-1, 1, 1);
        Assert.Equal(new Vector2(-10, 4), Shoot(bow, 30));
    }

    [Fact]
    public void EarlyReleaseShootsWithLessForce()
    {
        // A 9-frame draw lands halfway between minForce (2,1) and maxForce (10,4), which is
        // (6,2.5).
        Assert.True((Shoot(Bow(), 9) - new Vector2(6, 2.5f)).magnitude < 1e-3f);
    }

    [Fact]
    public void HidingKeepsTheAwareMooseCalm()
    {
        Make<PeraHunter>(Vector3.zero);
        var player = Player(Vector3.zero);
        Zone<PeraHidingPlace>(Vector3.zero);
        var moose = Make("moose", new Vector3(20, 0, 0), typeof(Rigidbody2D), typeof(Animator), typeof(MoosePhysics), typeof(MooseAwareness));
        var physics = moose.GetComponent<MoosePhysics>();
        physics.rb = moose.GetComponent<Rigidbody2D>();
        physics.velocity = new Vector2(5, 0);
        var awareness = moose.GetComponent<MooseAwareness>();
        awareness.animator = moose.GetComponent<Animator>();
        Step(2);
        // The moose runs at (5,0) until it becomes aware while the player stands inside the hiding
        // place.
        awareness.TurnOnAware();
        Step(5);
        // While the player stays hidden, the aware moose is held at zero velocity.
        Assert.Equal(Vector2.zero, physics.rb.velocity);
        // Moving the player out of the hiding place startles the moose and brings back its (5,0)
        // velocity.
        player.transform.position = new Vector3(-5, 0, 0);
        Step(2);
        Assert.True(awareness.animator.GetBool("Startled"));
        Assert.Equal(new Vector2(5, 0), physics.rb.velocity);
    }
}
