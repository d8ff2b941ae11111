/*
 * Exercises zone components that drive one shared Animator while a 2D player body walks through a
 * box zone and back. The static anim field must be set before On is called, because On injects it
 * into every added component that has an animator field. The first test walks in, out and back
 * again, 20 steps each way, and checks which parameters each kind of zone sets. The second checks
 * that a fire-driven play happens only inside the zone and only while controls are enabled.
 */
using UnityEngine;
using Xunit;

public class AnimatorZonesTests : World
{
    static Animator anim;
    /// <summary>
    /// Adds T to the zone's object and sets its fields by reflection. GetField returns null for a
    /// missing animator field, so that assignment is skipped, but a missing named field throws.
    /// </summary>
    static T On<T>(Component zone, string field, object value) where T : Component
    {
        var c = zone.gameObject.AddComponent<T>();
        typeof(T).GetField("animator")?.SetValue(c, anim);
        typeof(T).GetField(field).SetValue(c, value);
        return c;
    }

    [Fact]
    public void WalkingThroughAndBackSetsTheAnimator()
    {
        anim = Make<Animator>(Vector3.zero);
        // The Animator starts disabled so that the AnimatorEnableTrigger's effect on entry can be
        // seen.
        anim.enabled = false;
        var zone = Zone<BoxCollider2D>(Vector3.right * 2);
        On<AnimationBoolSetDoubleEndedTrigger>(zone, "parameterName", "Lit").val = true;
        On<AnimationTriggerExitTrigger>(zone, "triggerName", "Out");
        On<AnimationTriggerEnterTrigger2>(zone, "triggerName", "Again");
        On<AnimationEnterTriggerSetter>(zone, "triggerName", "In");
        On<AnimationTriggerEnterTrigger>(zone, "triggerName", "Once");
        On<AnimationBoolSet>(zone, "parameterName", "Set").val = true;
        On<AnimationEnterTrigger>(zone, "animationName", "open");
        On<AnimatorEnableTrigger>(zone, "toEnable", anim);
        var body = Player(Vector3.zero).GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(5, 0);
        EngineHost.Step(20);
        foreach (var p in new[] { "Lit", "In", "Once", "Set", "Again" }) Assert.True(anim.GetBool(p), p);
        // Out must still be unset while the body is inside, because only leaving the zone sets it.
        Assert.True(anim.enabled && !anim.GetBool("Out") && anim.GetCurrentAnimatorStateInfo(0).IsName("open"));
        EngineHost.Step(20);
        // After leaving, the double-ended bool is cleared and the exit trigger has fired.
        Assert.True(!anim.GetBool("Lit") && anim.GetBool("Out"));
        // Both triggers are cleared by hand so the walk back shows which ones fire again: Again
        // does, Once does not.
        anim.ResetTrigger("Once");
        anim.ResetTrigger("Again");
        body.velocity = new Vector2(-5, 0);
        EngineHost.Step(20);
        Assert.True(anim.GetBool("Again") && !anim.GetBool("Once"));
    }

    [Fact]
    public void FirePlaysOnlyInsideWithControls()
    {
        var input = Make<InputManager>(Vector3.zero);
        anim = Make<Animator>(Vector3.zero);
        On<AnimationPlayOnFire>(Zone<BoxCollider2D>(Vector3.zero), "animationName", "strike");
        var player = Player(Vector3.right * 9);
        // The SpiritWorld axis acts as fire here. While the player is outside at x=9, pressing it
        // must not play strike.
        EngineHost.SetAxis("SpiritWorld", 1);
        EngineHost.Step(2);
        // Controls are off while the player is moved inside, so the held axis must not play the
        // animation until controls return.
        input.DisableControls();
        player.transform.position = Vector3.zero;
        EngineHost.Step(2);
        Assert.False(anim.GetCurrentAnimatorStateInfo(0).IsName("strike"));
        input.EnableControls();
        EngineHost.Step(1);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("strike"));
    }
}
