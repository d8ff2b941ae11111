/*
 * Runs a hair spirit through its states: wait, chase when the player comes near, return home when
 * the player leaves, eat hair at home, wait again, and a dead state that stops movement. Each
 * state is a component, and the active one is the one that is enabled. In reports whether a state
 * is enabled, and Until steps until it is, returning the number of frames.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class HairSpiritTests : World
{
    GameObject s;

    bool In<T>() where T : MonoBehaviour { return s.GetComponent<T>().enabled; }
    int Until<T>() where T : MonoBehaviour
    {
        int f = 0;
        // The 200-frame cap turns a state that is never reached into 200, which fails the range
        // check instead of looping forever.
        for (; !In<T>() && f < 200; f++) Step();
        return f;
    }
    bool Plays(string n) { return s.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(n); }

    [Fact]
    public void ChasesThePlayerReturnsHomeEatsHairWaitsAndDies()
    {
        s = Make("spirit", Vector3.zero, typeof(Animator), typeof(HairSpirit), typeof(HairSpiritMovement), typeof(HairSpiritStateMachine),
            typeof(HairSpiritReturnHomeState), typeof(HairSpiritWaitPlayerState), typeof(HairSpiritChasePlayerState),
            typeof(HairSpiritEatHairState), typeof(HairSpiritDeadState));
        var box = s.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(2, 2);
        var sm = s.GetComponent<HairSpiritStateMachine>();
        var an = s.GetComponent<Animator>();
        var hs = s.GetComponent<HairSpirit>();
        var mv = s.GetComponent<HairSpiritMovement>();
        hs.startPosition = Make("home", Vector3.zero).transform;
        mv.speed = 2;
        var w = s.GetComponent<HairSpiritWaitPlayerState>();
        w.stateMachine = sm;
        w.waitDuration = 0.5f;
        var r = s.GetComponent<HairSpiritReturnHomeState>();
        r.stateMachine = sm;
        r.hairSpirit = hs;
        r.hairSpiritMovement = mv;
        var c = s.GetComponent<HairSpiritChasePlayerState>();
        c.stateMachine = sm;
        c.hairSpiritMovement = mv;
        var e = s.GetComponent<HairSpiritEatHairState>();
        e.stateMachine = sm;
        e.animator = an;
        e.eatDuration = 0.5f;
        var d = s.GetComponent<HairSpiritDeadState>();
        d.hairSpirit = hs;
        d.hairSpiritMovement = mv;
        d.animator = an;
        // Only the wait state starts enabled.
        r.enabled = c.enabled = e.enabled = d.enabled = false;
        var p = Player(new Vector3(20, 0, 0));
        p.AddComponent<MoosemanMarker>();

        Step();
        // The player jumps from x = 20 to within reach; 11 frames later the spirit is chasing and
        // has moved to x 0.3–0.5 at speed 2.
        p.transform.position = new Vector3(1.4f, 0, 0);
        Step(11);
        Assert.True(In<HairSpiritChasePlayerState>());
        Assert.InRange(s.transform.position.x, 0.3f, 0.5f);
        // The player runs off, and the spirit heads home.
        p.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        Step(10);
        Assert.True(In<HairSpiritReturnHomeState>());
        // It gets home within 5–30 frames and plays the eat animation. With eatDuration 0.5 it
        // then waits again after 24–26 frames.
        Assert.InRange(Until<HairSpiritEatHairState>(), 5, 30);
        Assert.True(s.transform.position.x < 0.1f && Plays(AnimationNames.HAIR_SPIRIT_EAT_HAIR));
        Assert.InRange(Until<HairSpiritWaitPlayerState>(), 24, 26);

        // A return from x = 1 is forced for 5 frames, then the spirit dies. It must have moved
        // below 1, hold still for 20 frames and play DEATH.
        s.transform.position = new Vector3(1, 0, 0);
        sm.ChangeState<HairSpiritReturnHomeState>();
        Step(5);
        sm.ChangeState<HairSpiritDeadState>();
        var x = s.transform.position.x;
        Step(20);
        Assert.True(x < 1 && s.transform.position.x == x && Plays(AnimationNames.DEATH));
    }
}
