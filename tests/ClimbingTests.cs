/*
 * Tests MoosemanClimbTrigger with a MoosmanController player. Walking into the zone makes the body
 * kinematic, sets Climb, blocks horizontal input, and moves the player to the target at (1,3) over
 * climbTime before handing control back. The second test checks that no climb starts from above
 * and that a left-facing player turns first.
 */
using UnityEngine;
using Xunit;

public class ClimbingTests : World
{
    GameObject p;
    Rigidbody2D body;
    MoosmanController c;

    MoosemanClimbTrigger Scene(Vector3 start, float scaleX = 1)
    {
        // hold is static, so it is reset here to keep a value left over from an earlier test out
        // of this one.
        InputManager.hold = 0;
        Make<InputManager>(Vector3.zero);
        p = Player(start);
        p.transform.localScale = new Vector3(scaleX, 1, 1);
        p.AddComponent<MoosemanMarker>();
        p.AddComponent<Animator>();
        body = p.GetComponent<Rigidbody2D>();
        c = p.AddComponent<MoosmanController>();
        c.collisionTags = new string[0];
        c.disableFall = true;
        c.animators = new[] { Make<Animator>(Vector3.zero) };
        var climb = Zone<MoosemanClimbTrigger>(Vector3.zero);
        climb.anyMoosemanCollision = true;
        climb.climbTime = 0.5f;
        climb.target = Make("top", new Vector3(1, 3, 0)).transform;
        return climb;
    }

    [Fact]
    public void WalkingInClimbsToTargetWithInputOffThenBack()
    {
        Scene(new Vector3(-2, 0, 0));
        EngineHost.SetAxis("Horizontal", 1);
        EngineHost.Step(5);
        Assert.True(body.isKinematic);
        Assert.True(p.GetComponent<Animator>().GetBool("Climb"));
        Assert.Equal(0f, InputManager.HorizontalAxisInput());
        EngineHost.Step(12);
        // Partway through the 0.5 climbTime, the player is between 1 and 2.5 high.
        Assert.InRange(p.transform.position.y, 1f, 2.5f);
        EngineHost.Step(15);
        Assert.False(body.isKinematic);
        // After the climb the body is dynamic again, at the target height of 3 and at or past x=1.
        Assert.Equal(3f, p.transform.position.y, 3);
        Assert.True(p.transform.position.x >= 1);
        Assert.Equal(1f, InputManager.HorizontalAxisInput());
    }

    [Fact]
    public void NoClimbFromAboveAndLeftFacingTurns()
    {
        Scene(new Vector3(0, 1, 0));
        EngineHost.Step(10);
        Assert.False(body.isKinematic);
        Assert.Equal(1f, p.transform.position.y);
        // Reset clears the first scene so that Scene can build the second setup.
        EngineHost.Reset();
        Scene(new Vector3(-1, 0, 0), -1);
        EngineHost.Step(2);
        Assert.True(body.isKinematic);
        Assert.True(c.animators[0].GetBool("TurnIdle"));
        // A player at x scale -1 turns: the controller's animator gets TurnIdle and its own x
        // scale becomes -1.
        Assert.Equal(-1f, c.animators[0].transform.localScale.x);
    }
}
