/*
 * Tests the two code-entry zones, KeyboardCodeInput and KeyboardCodeInput2. Each sends a message
 * to its KonamiCodeListener receiver once a key sequence is completed inside the zone, and success
 * shows as the spirit head sprite turning red. Scene builds input, the head, the zone with one
 * listener and a player either inside or outside at x=9, applies the caller's settings and steps
 * twice. Press holds a key and its matching axis for one step, then releases both and waits.
 */
using UnityEngine;
using Xunit;

public class CheatCodesTests : World
{
    SpriteRenderer head;
    GameObject player;

    T Scene<T>(bool inside, System.Action<T> set) where T : DoubleEndedTriggerBehaviour
    {
        Make<InputManager>(Vector3.zero);
        head = Make<SpriteRenderer>(Vector3.zero);
        head.gameObject.AddComponent<MoosemanSpiritHeadMarker>();
        // The zone is dynamic so receivers and message can be set even though the
        // DoubleEndedTriggerBehaviour constraint does not declare them.
        dynamic zone = Zone<T>(Vector3.zero);
        zone.receivers = new[] { Make<KonamiCodeListener>(Vector3.zero).gameObject };
        zone.message = "Konami";
        player = Player(new Vector3(inside ? 0 : 9, 0, 0));
        set((T)zone);
        EngineHost.Step(2);
        return (T)zone;
    }

    void MoveTo(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        EngineHost.Step(2);
    }

    static void Press(KeyCode key, string axis, float v, int wait = 1)
    {
        EngineHost.SetKey(key, true);
        EngineHost.SetAxis(axis, v);
        EngineHost.Step(1);
        EngineHost.SetKey(key, false);
        EngineHost.SetAxis(axis, 0);
        // The wait lets a test make the next press slow enough to time out, as Left(60) does.
        EngineHost.Step(wait);
    }

    static void Left(int wait = 1) => Press(KeyCode.LeftArrow, "Horizontal", -1, wait);
    static void Right() => Press(KeyCode.RightArrow, "Horizontal", 1);
    static void Up() => Press(KeyCode.UpArrow, "Vertical", 1);
    static void Down() => Press(KeyCode.DownArrow, "Vertical", -1);
    static void Space() => Press(KeyCode.Space, "SpiritWorld", 1);
    static void X() => Press(KeyCode.X, "Fire", 1);

    KeyboardCodeInput First(bool inside)
    {
        return Scene<KeyboardCodeInput>(inside, c =>
        {
            c.onlyTrigger = true;
            c.code = new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Space };
        });
    }

    [Fact]
    public void CodeInsideZoneTurnsHeadRed()
    {
        First(true);
        Left();
        Right();
        Space();
        Assert.Equal(Color.red, head.color);
    }

    [Fact]
    public void DefaultCodeIsEntered()
    {
        // With no code set, the zone expects up, up, down, down, left, right, left, right, then
        // Space twice.
        Scene<KeyboardCodeInput>(true, c => c.onlyTrigger = true);
        Up();
        Up();
        Down();
        Down();
        Left();
        Right();
        Left();
        Right();
        Space();
        Space();
        Assert.Equal(Color.red, head.color);
    }

    [Fact]
    public void WrongSlowOrOutsideResets()
    {
        var code = First(false);
        Left();
        Right();
        Space();
        // Outside the zone the input component is disabled, so the sequence is ignored.
        Assert.False(code.enabled);
        MoveTo(0);
        Left();
        X();
        Right();
        Space();
        Left(60);
        Right();
        Space();
        // X broke the first attempt inside and the slow Left(60) timed out the second, so the head
        // is still white.
        Assert.Equal(Color.white, head.color);
        Left();
        Right();
        Space();
        Assert.Equal(Color.red, head.color);
    }

    [Fact]
    public void SecondKindResetsOnWrongKeyTimeOrExitAndFiresOnce()
    {
        Scene<KeyboardCodeInput2>(true, c => c.cheatCode = new[] { "up", "left", "x", "spirit" });
        Up();
        Right();
        Left();
        X();
        Space();
        Up();
        Left();
        EngineHost.Step(250);
        X();
        Space();
        Up();
        Left();
        MoveTo(9);
        X();
        Space();
        // A wrong Right, a 250-step pause and leaving the zone each break an attempt.
        Assert.Equal(Color.white, head.color);
        MoveTo(0);
        Up();
        Left();
        X();
        Space();
        Assert.Equal(Color.red, head.color);
        head.color = Color.white;
        Up();
        Left();
        X();
        Space();
        // Once the code has fired, entering it again does nothing.
        Assert.Equal(Color.white, head.color);
    }
}
