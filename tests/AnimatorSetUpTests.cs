/*
 * Checks the start-up components that seed an Animator: fixed float, bool and trigger parameters,
 * a fixed start time, an enforced state, and randomizers for a parameter, a start time and a
 * per-entry state time. Each test builds objects with Make, advances the engine with
 * EngineHost.Step, then reads layer 0 through the two helpers below. In these checks normalized
 * time advances 0.02 per step, so each expected time is the start value plus 0.02 times the steps
 * taken.
 */
using UnityEngine;
using Xunit;

public class AnimatorSetUpTests : World
{
    /// <summary>
    /// Normalized time of the current state on layer 0; both tests compare it to four decimals.
    /// </summary>
    static float T(Animator a) { return a.GetCurrentAnimatorStateInfo(0).normalizedTime; }
    static bool In(Animator a, string s) { return a.GetCurrentAnimatorStateInfo(0).IsName(s); }

    [Fact]
    public void StartSetsParametersAndStartTime()
    {
        Make<MoosemanMarker>(Vector3.right * 5);
        var go = Make("deer", Vector3.zero, typeof(Animator));
        var a = go.GetComponent<Animator>();
        var f = go.AddComponent<AnimationParameterConfig>();
        f.parameterName = "F";
        f.value = 0.7f;
        var b = go.AddComponent<AnimationParameterConfigBool>();
        b.parameterName = "B";
        b.value = true;
        go.AddComponent<AnimationParameterConfigTrigger>().parameterName = "T";
        var t = go.AddComponent<AnimationStartTimeConfig>();
        t.animationName = "graze";
        t.startTime = 0.4f;
        var door = Make("door", Vector3.zero, typeof(Animator), typeof(AnimationEnforcer)).GetComponent<AnimationEnforcer>();
        door.animator = door.GetComponent<Animator>();
        door.animationName = "open";
        EngineHost.Step(1);
        Assert.Equal(0.7f, a.GetFloat("F"));
        Assert.True(a.GetBool("B"));
        Assert.True(a.GetBool("T"));
        // The 0.4 start time plus one 0.02 step gives 0.42.
        Assert.Equal(0.42f, T(a), 4);
        // The enforced state is asserted at 1.02, one 0.02 step past a whole cycle.
        Assert.Equal(1.02f, T(door.animator), 4);
    }

    [Fact]
    public void RandomizersPickInRangeAndRepeatOnReentry()
    {
        // A fixed seed makes the random Speed value and the random start times repeat from run to
        // run.
        EngineHost.Seed(7);
        var a = Make("goose", Vector3.zero, typeof(Animator), typeof(Goose), typeof(AnimationStartParameterRandomizer)).GetComponent<Animator>();
        var p = a.GetComponent<AnimationStartParameterRandomizer>();
        p.parameterName = "Speed";
        p.min = 2;
        p.max = 3;
        var eel = Make("eel", Vector3.zero, typeof(Animator), typeof(AnimationOnEnableTrigger), typeof(AnimationStartTimeRandomizer));
        eel.GetComponent<AnimationOnEnableTrigger>().trigger = "Wake";
        eel.GetComponent<AnimationStartTimeRandomizer>().animationName = "swim";
        EngineHost.Step(1);
        var e = eel.GetComponent<Animator>();
        Assert.InRange(a.GetFloat("Speed"), 2f, 3f);
        // The Goose component is expected to have put layer 0 into the FLIGHT state by the first
        // step.
        Assert.True(In(a, AnimationNames.FLIGHT));
        Assert.True(In(e, "swim"));
        Assert.True(e.GetBool("Wake"));
        var r = a.gameObject.AddComponent<AnimationStateStartTimeRandomizer>();
        r.animator = a;
        r.stateName = "sway";
        a.Play("sway", 0, 0);
        EngineHost.Step(2);
        float first = T(a);
        EngineHost.Step(1);
        // Once the state has started, the randomizer must leave it alone, so one more step adds
        // only 0.02.
        Assert.Equal(first + 0.02f, T(a), 4);
        a.Play("rest", 0, 0);
        EngineHost.Step(1);
        a.Play("sway", 0, 0);
        EngineHost.Step(1);
        // Re-entering sway after rest must draw a new start time, so after one step the time is
        // not the 0.02 that a zero start would give.
        Assert.NotEqual(0.02f, T(a), 3);
    }
}
