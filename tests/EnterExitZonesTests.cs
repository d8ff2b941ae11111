/*
 * Checks double-ended trigger zones. Entering runs an action and leaving runs the matching exit
 * action. Only the player's box, or colliders the zone opts into, count. A timer zone needs one
 * unbroken stay, and a smooth-follow zone moves an object between its home and a target.
 */
using UnityEngine;
using Xunit;

public class EnterExitZonesTests : World
{
    [Fact]
    public void WalkingThroughDoesAndUndoes()
    {
        var shown = Make("shown", Vector3.zero);
        shown.SetActive(false);
        var deep = Make("deep", Vector3.one);
        // The zone sits at x = 2. One enter/exit pair switches shown on and off; the other sets
        // deep's z to -3 on entry and 5 on exit.
        var zone = Zone<GameObjectEnableDoubleEndedTrigger>(new Vector3(2, 0, 0));
        zone.target = shown;
        var z = zone.gameObject.AddComponent<ZPosDobleEndedTrigger>();
        z.target = deep;
        z.zEnter = -3;
        z.zExit = 5;
        // At speed 5 the player is inside the zone after 20 frames and past it after 40.
        Player(Vector3.zero).GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        EngineHost.Step(20);
        Assert.True(zone.entered && shown.activeSelf && deep.transform.position.z == -3);
        EngineHost.Step(20);
        Assert.False(zone.entered || shown.activeSelf);
        Assert.Equal(5, deep.transform.position.z);
    }

    [Fact]
    public void OnlyThePlayersBoxOrAllowedSpiritsCount()
    {
        // Box and any sit at the origin with the ring collider; shut and open sit at x = 9 with
        // the spirit.
        DoubleEndedTriggerBehaviour box = Zone<DoubleEndedTriggerBehaviour>(Vector3.zero), any = Zone<DoubleEndedTriggerBehaviour>(Vector3.zero),
            shut = Zone<DoubleEndedTriggerBehaviour>(Vector3.right * 9), open = Zone<DoubleEndedTriggerBehaviour>(Vector3.right * 9);
        any.anyMoosemanCollision = open.allowSpiritInteraction = true;
        // A circle on the human layer is not the player's box, so only the zone with
        // anyMoosemanCollision reports it.
        Make("ring", Vector3.zero, typeof(Rigidbody2D), typeof(CircleCollider2D)).layer = Layers.MOOSEMAN_HUMAN;
        // A spirit-tagged body counts only in the zone with allowSpiritInteraction.
        Make("spirit", Vector3.right * 9, typeof(Rigidbody2D), typeof(BoxCollider2D)).tag = Tags.SPIRIT;
        EngineHost.Step(2);
        Assert.False(box.entered || shut.entered);
        Assert.True(any.entered && open.entered);
    }

    [Fact]
    public void TimerNeedsOneContinuousStay()
    {
        var door = Make("door", Vector3.zero);
        door.SetActive(false);
        var zone = Zone<GameObjectTimerDETriggerEnabler>(Vector3.zero, 2);
        zone.target = door;
        zone.requiredTime = 0.5f;
        var player = Player(Vector3.zero);
        // 20 frames in, 2 out, then 20 in again: 40 frames inside in total do not open the door,
        // yet 30 unbroken frames do, so leaving restarts the count.
        EngineHost.Step(20);
        player.transform.position = Vector3.right * 9;
        EngineHost.Step(2);
        player.transform.position = Vector3.zero;
        EngineHost.Step(20);
        Assert.False(door.activeSelf);
        EngineHost.Step(10);
        Assert.True(door.activeSelf);
    }

    [Fact]
    public void SmoothFollowOnlyLitWaitsForTheField()
    {
        var lamp = Make("lamp", Vector3.up * 5);
        // The lamp starts at its home (y = 5) and eases toward the player at the origin while the
        // player is in the zone.
        var zone = Zone<GameObjectSmoothFollowTrigger>(Vector3.zero, 2);
        zone.target = Player(Vector3.zero).transform;
        zone.initialPos = Make("home", Vector3.up * 5).transform;
        zone.interpolatedObject = lamp;
        EngineHost.Step(100);
        Assert.True(lamp.transform.position.y < 0.5f);
        // With onlyLit set and the field not activated, the lamp eases back home.
        zone.onlyLit = true;
        var field = Make<MoosemanForceFieldController>(Vector3.zero);
        field.enabled = false;
        EngineHost.Step(100);
        Assert.True(lamp.transform.position.y > 4.5f);
        // With no initialPos the lamp stays where it is.
        zone.initialPos = null;
        EngineHost.Step(2);
        Assert.True(lamp.transform.position.y > 4.5f);
        // Once the field is activated, the lamp follows the player again.
        field.ForceFieldActivated = true;
        EngineHost.Step(100);
        Assert.True(lamp.transform.position.y < 0.5f);
    }
}
