/*
 * Checks IdleAnimationStarter and the player's shadow. After startDelta of standing idle, the
 * starter sets an idle trigger on the player's animator and the shadow's. The shadow follows the
 * player at a fixed offset, and MoosemanShadowTransition fades a sprite by position through a
 * PositionValueNormalizer. Idle is stopped by a disable zone, by leaving the idle state, or by a
 * disabled controller.
 */
using UnityEngine;
using Xunit;

public class IdleAndShadowTests : World
{
    GameObject p;
    Animator anim;
    IdleAnimationStarter idle;
    MoosemanShadow shadow;

    void Scene()
    {
        Make<InputManager>(Vector3.zero);
        p = Player(new Vector3(-2, 0, 0));
        p.AddComponent<MoosemanMarker>();
        anim = Make<Animator>(Vector3.zero);
        anim.transform.SetParent(p.transform);
        var c = p.AddComponent<MoosmanController>();
        c.collisionTags = new string[0];
        c.disableFall = true;
        c.animators = new[] { anim };
        idle = p.AddComponent<IdleAnimationStarter>();
        idle.animator = anim;
        idle.regularIdleName = "mooseman_idle";
        idle.idleTriggers = new[] { "Idle1" };
        // One second of idle before a trigger fires.
        idle.startDelta = 1;
        shadow = Make<MoosemanShadow>(Vector3.zero);
        shadow.gameObject.AddComponent<Animator>();
        shadow.xOffset = 0.5f;
        shadow.yOffset = 1;
        anim.Play("mooseman_idle");
    }

    [Fact]
    public void IdleTriggersOnPlayerAndShadowWhichFollowsAndFades()
    {
        Scene();
        var sprite = Make<SpriteRenderer>(Vector3.zero);
        var fade = Zone<PositionValueNormalizer>(new Vector3(5, 0, 0), 10).gameObject.AddComponent<MoosemanShadowTransition>();
        fade.moosemanShadow = sprite;
        fade.psv = fade.GetComponent<PositionValueNormalizer>();
        fade.startAlpha = 1;
        fade.endAlpha = 0;
        // The trigger is not set after 45 frames but is set by 55, on both animators.
        EngineHost.Step(45);
        Assert.False(anim.GetBool("Idle1"));
        EngineHost.Step(10);
        Assert.True(anim.GetBool("Idle1"));
        Assert.True(shadow.Animator.GetBool("Idle1"));
        // After running right, the shadow sits at the player's position minus (0.5, 1), and the
        // fade has brought alpha to 0.26 within 3 decimals.
        p.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        EngineHost.Step(47);
        p.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        EngineHost.Step(2);
        Assert.Equal(p.transform.position - new Vector3(0.5f, 1, 0), shadow.transform.position);
        Assert.Equal(0.26f, sprite.color.a, 3);
    }

    [Fact]
    public void LeavingIdleDisabledControlsOrZoneStopIt()
    {
        Scene();
        // The zone covers the player's start, so idle is disabled there and no trigger is set.
        var zone = Zone<MoosemanIdleAnimationDisableTrigger>(new Vector3(-2, 0, 0));
        zone.idleAnimation = idle;
        EngineHost.Step(60);
        Assert.False(idle.enabled);
        Assert.False(anim.GetBool("Idle1"));
        // Leaving the zone enables the starter again.
        p.transform.position = new Vector3(-9, 0, 0);
        EngineHost.Step(40);
        Assert.True(idle.enabled);
        // One frame in the walk state and then back to idle; 40 frames are then not enough, so
        // leaving idle restarts the wait.
        anim.Play("mooseman_walk");
        EngineHost.Step(1);
        anim.Play("mooseman_idle");
        EngineHost.Step(40);
        Assert.False(anim.GetBool("Idle1"));
        // The trigger stays off while the controller is disabled. It fires one frame after
        // re-enabling, so the wait kept running while the controller was off.
        p.GetComponent<MoosmanController>().enabled = false;
        EngineHost.Step(20);
        Assert.False(anim.GetBool("Idle1"));
        p.GetComponent<MoosmanController>().enabled = true;
        EngineHost.Step(1);
        Assert.True(anim.GetBool("Idle1"));
    }
}
