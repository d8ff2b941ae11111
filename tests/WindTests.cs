/*
 * Checks that wind sets the ToWind and FromWind animator flags on the player and on marked
 * objects. PlayerAnimators adds a controller with no collision tags and two animators and returns
 * them. Wind asserts one flag pair on every animator it is given. One test moves the player
 * through a wind zone, and the other calls VorsaLanding's start and stop events directly.
 */
using UnityEngine;
using Xunit;

public class WindTests : World
{
    static Animator[] PlayerAnimators(GameObject player)
    {
        var c = player.AddComponent<MoosmanController>();
        c.collisionTags = new string[0];
        c.animators = new[] { Make<Animator>(Vector3.zero), Make<Animator>(Vector3.zero) };
        return c.animators;
    }

    static void Wind(bool to, bool from, params Animator[] all)
    {
        foreach (var a in all) Assert.Equal((to, from), (a.GetBool("ToWind"), a.GetBool("FromWind")));
    }

    [Fact]
    public void WindBlowsOnPlayerAndMarkedObjectsWhileInside()
    {
        var player = Player(Vector3.zero);
        var body = PlayerAnimators(player);
        Zone<WindZone>(new Vector3(3, 0, 0));
        var tree = Make<Animator>(new Vector3(3, 0, 0));
        tree.gameObject.AddComponent<WindObjectMarker>().animator = tree;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        // Moving right at speed 5, the player has not reached the zone at x = 3 after 15 steps, so
        // neither flag is set.
        EngineHost.Step(15);
        Wind(false, false, body[0], body[1], tree);
        EngineHost.Step(15);
        // Inside the zone ToWind is set on the player's animators and on the marked tree.
        Wind(true, false, body[0], body[1], tree);
        EngineHost.Step(30);
        // After the player leaves, FromWind is set as well and ToWind stays true.
        Wind(true, true, body[0], body[1], tree);
    }

    [Fact]
    public void LandingEventsStartAndStopWind()
    {
        var body = PlayerAnimators(Player(Vector3.zero));
        var landing = Make<VorsaLanding>(Vector3.zero);
        landing.grasses = new[] { Make<Animator>(Vector3.zero), Make<Animator>(Vector3.zero) };
        EngineHost.Step();
        // StartWind sets ToWind on the player's animators and both grasses, and StopWind then adds
        // FromWind.
        landing.StartWind();
        Wind(true, false, body[0], body[1], landing.grasses[0], landing.grasses[1]);
        landing.StopWind();
        Wind(true, true, body[0], body[1], landing.grasses[0], landing.grasses[1]);
    }
}
