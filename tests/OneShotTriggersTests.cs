/*
 * Checks trigger zones that fire once: entering by the player, rearming with ResetTrigger, firing
 * from code through a cascade, and ignoring a body that is not the player.
 */
using UnityEngine;
using Xunit;

public class OneShotTriggersTests : World
{
    [Fact]
    public void PlayerWalkingInFiresOnceUntilReset()
    {
        var shown = Make("shown", Vector3.zero);
        shown.SetActive(false);
        var trigger = Zone<GameObjectEnableTrigger>(new Vector3(2, 0, 0));
        trigger.toEnable = shown;
        var player = Player(Vector3.zero);
        // At 5 units per second the player reaches the zone at x 2 well within 20 steps.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);

        EngineHost.Step(20);
        Assert.True(trigger.triggered);
        Assert.True(shown.activeSelf);

        shown.SetActive(false);
        player.transform.position = Vector3.zero;
        // Walking through the zone again while it is still triggered must not show the object
        // again.
        EngineHost.Step(20);
        Assert.False(shown.activeSelf);

        trigger.ResetTrigger();
        player.transform.position = Vector3.zero;
        EngineHost.Step(20);
        Assert.True(shown.activeSelf);
    }

    [Fact]
    public void TriggerFromCodeCascades()
    {
        var target = Make("target", Vector3.zero);
        target.SetActive(false);
        var inner = Make<GameObjectEnableTrigger>(Vector3.zero);
        inner.toEnable = target;
        var cascade = Make<CascadeTrigger>(Vector3.zero);
        cascade.otherTriggers = new TriggerBehaviour[] { inner };

        // The cascade is fired directly, with no collision involved, and must pass the firing on
        // to the inner trigger.
        cascade.Trigger();
        Assert.True(inner.triggered);
        Assert.True(target.activeSelf);
    }

    [Fact]
    public void OtherBodiesDoNotFire()
    {
        var trigger = Zone<GameObjectDeleteTrigger>(new Vector3(2, 0, 0));
        // A plain rigidbody with a collider, made without the Player helper, must not fire the
        // zone.
        var stone = Make("stone", Vector3.zero, typeof(Rigidbody2D), typeof(BoxCollider2D));
        stone.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        EngineHost.Step(20);
        Assert.False(trigger.triggered);
    }
}
