/*
 * Checks that pressing the spirit-world button inside a zone starts either a spirit dialogue or
 * the cave ritual. The constructor builds one player with an input manager, a spirit-world
 * component that is allowed to enter, and a colliders child. EnterAndPress moves that player into
 * the zone, pulses the "SpiritWorld" axis for one frame and asserts the press worked. Each test
 * then checks what its zone component did with that press.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogueAndRitualsTests : World
{
    readonly GameObject p;
    readonly MoosemanSpiritWorld world;

    public DialogueAndRitualsTests()
    {
        Make<InputManager>(Vector3.zero);
        // The player starts at x = -10, away from the zones at the origin, so no zone sees it
        // until EnterAndPress moves it.
        p = Player(new Vector3(-10, 0, 0));
        p.AddComponent<MoosemanMarker>();
        world = p.AddComponent<MoosemanSpiritWorld>();
        world.audioOnWorldChange = p.AddComponent<AudioSource>();
        world.canEnter = true;
        Make("colliders", Vector3.zero, typeof(MoosemanColliders)).transform.SetParent(p.transform);
    }

    /// <summary>
    /// Returns an inactive object, so a test can tell whether the code under test switched it on.
    /// </summary>
    static GameObject Hidden()
    {
        var g = Make("hidden", Vector3.zero);
        g.SetActive(false);
        return g;
    }

    void EnterAndPress()
    {
        p.transform.position = Vector3.zero;
        // Two frames let the zone register the player's contact before the button goes down.
        EngineHost.Step(2);
        // The axis is held for one frame and then released; after that the player must be in the
        // spirit world and no longer allowed to enter again.
        EngineHost.SetAxis("SpiritWorld", 1);
        EngineHost.Step(1);
        EngineHost.SetAxis("SpiritWorld", 0);
        EngineHost.Step(1);
        Assert.True(world.inSpiritWorld);
        Assert.False(world.canEnter);
    }

    [Fact]
    public void SpiritButtonInTheZoneRunsTheDialogueThenGivesControlBack()
    {
        var d = Make<SpiritDialogue>(Vector3.zero);
        d.text = Hidden().AddComponent<Text>();
        d.lines = new[] { "one", "two" };
        d.lineDuration = 1;
        var zone = Zone<DialogueInitiate>(Vector3.zero);
        zone.spaceHint = Hidden();
        zone.immediate = true;
        zone.dialogue = d;
        EnterAndPress();
        // Horizontal is held, yet input reads zero while the dialogue runs, so the player can't
        // walk during it.
        EngineHost.SetAxis("Horizontal", 1);
        Assert.Equal(0f, InputManager.HorizontalAxisInput());
        Assert.Equal("one", d.text.text);
        Assert.True(d.text.gameObject.activeSelf);
        // Two lines of one second each; after 102 frames the text is hidden, the spirit world is
        // left, entry is allowed again and horizontal input passes through once more.
        EngineHost.Step(102);
        Assert.False(d.text.gameObject.activeSelf);
        Assert.False(world.inSpiritWorld);
        Assert.True(world.canEnter);
        Assert.Equal(1f, InputManager.HorizontalAxisInput());
    }

    [Fact]
    public void CaveRitualLocksThePlayerAndStartsTheCameraAnimation()
    {
        var mc = p.AddComponent<MoosmanController>();
        // Empty arrays give the controller no tags to match and no animators to drive.
        mc.collisionTags = new string[0];
        mc.animators = new Animator[0];
        p.AddComponent<Animator>();
        var space = Zone<SpaceTrigger>(Vector3.zero);
        space.hint = Hidden();
        var r = Make<CaveOshWayRitual>(Vector3.zero);
        r.spaceTrigger = space;
        r.moosemanController = mc;
        r.ritualAnimator = r.gameObject.AddComponent<Animator>();
        r.animationProxy = r.gameObject.AddComponent<CaveOshWayRitualCameraAnimationProxy>();
        r.ritualSound = r.gameObject.AddComponent<AudioSource>();
        EnterAndPress();
        // The ritual disables the movement controller, sets the RITUAL bool on its animator and
        // clears the space trigger's entered flag.
        Assert.False(mc.enabled);
        Assert.True(r.ritualAnimator.GetBool(AnimationNames.RITUAL));
        Assert.False(space.entered);
    }
}
