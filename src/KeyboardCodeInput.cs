/*
 * Recognizes a sequence of directional and button inputs, read through InputManager rather than
 * raw keys. Each frame it maps input to a single KeyCode and advances an index on a match. Input
 * must change between steps, so a held direction counts once. A wrong input or a timeout resets
 * the index, and a completed sequence sends message to every receiver. With onlyTrigger set, it
 * runs only while its trigger is entered.
 */
using UnityEngine;

public class KeyboardCodeInput : DoubleEndedTriggerBehaviour
{
    /// <summary>
    /// Right after a matched key, input is not read until this much time has passed.
    /// </summary>
    private const float MIN_TIME_BEFORE_NEXT_INPUT = 0.02f;

    private const float RESET_TIME = 1.5f;

    /// <summary>
    /// timeBetweenKeyPress is the longest gap allowed after a match; timeForCode is the longest
    /// time allowed from the first match.
    /// </summary>
    public float timeBetweenKeyPress = 1.0f;
    public float timeForCode = 5f;

    public string codeName = "Konami Code";
    public KeyCode[] code =
        {   KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow,
            KeyCode.Space, KeyCode.Space };
    public GameObject[] receivers;
    public string message;
    public bool onlyTrigger;

    private float timeSinceStartCode = 0;
    private float timeSinceLastKey = 0;
    private int index = 0;
    /// <summary>
    /// These hold this frame's and last frame's mapped input, which are compared to detect a change
    /// after a match.
    /// </summary>
    private KeyCode? previousInput;
    private KeyCode? currentKey;
    private bool waitForKeyChange = false;

    protected override void TriggerEnterAction()
    {
        if (onlyTrigger)
        {
            enabled = true;
        }
    }

    protected override void TriggerExitAction()
    {
        if (onlyTrigger)
        {
            enabled = false;
        }
    }

    void Update ()
    {
        // The component turns itself off when outside the trigger; TriggerEnterAction turns it
        // back on.
        if(onlyTrigger && !entered)
        {
            enabled = false;
        }

        timeSinceLastKey += Time.deltaTime;
        timeSinceStartCode += Time.deltaTime;

        if(timeSinceLastKey < MIN_TIME_BEFORE_NEXT_INPUT)
        {
            return;
        }

        // Reset clears only the index, and the timers keep running. With a 1-second gap limit, any
        // second without a match loses progress.
        if(timeSinceStartCode >= timeForCode || timeSinceLastKey >= timeBetweenKeyPress)
        {
            Reset();
        }

        previousInput = currentKey;
        currentKey = HandleKeyboard();

        // After a match, frames are skipped while the mapped input stays the same. On the first
        // differing frame the state is cleared and null is tested, which does nothing. The new
        // input is then tested on the next frame, so Up, release, Up counts as two steps.
        if(waitForKeyChange)
        {
            if(currentKey == previousInput)
            {
                return;
            }
            else
            {
                currentKey = null;
                previousInput = null;
                waitForKeyChange = false;
            }
        }


        TestNextKey(currentKey);
    }

    /// <summary>
    /// Later checks overwrite earlier ones, so priority runs vertical, then horizontal, then Space
    /// for spirit, then X for force field. A diagonal therefore reports left or right, and any
    /// nonzero horizontal value counts.
    /// </summary>
    KeyCode? HandleKeyboard()
    {
        KeyCode? result = null;
        float horizontalInput = 0;
        float verticalInput = InputManager.VerticalAxisInput();

        if (verticalInput > 0f)
        {
            result = KeyCode.UpArrow;
        }
        if (verticalInput < 0f)
        {
            result = KeyCode.DownArrow;
        }

        if(InputManager.HorizontalAxisInput() != 0)
        {
            horizontalInput = Mathf.Sign(InputManager.HorizontalAxisInput());
        }

        if (horizontalInput < 0f)
        {
            result = KeyCode.LeftArrow;
        }
        if (horizontalInput > 0f)
        {
            result = KeyCode.RightArrow;
        }
        if(InputManager.SpiritPressed())
        {
            result = KeyCode.Space;
        }
        if(InputManager.ForceFieldPressed())
        {
            result = KeyCode.X;
        }

        return result;
    }

    /// <summary>
    /// A null input changes nothing. A wrong input at index 0 is ignored, and a wrong input after
    /// progress resets. The wrong input is not retried as the first step, so with code Up Up Down,
    /// a third Up only resets.
    /// </summary>
    void TestNextKey(KeyCode? currentKey)
    {
        // if we got the right input
        if (currentKey.HasValue && currentKey.Value == code[index])
        {
            if (index == 0)
            {
                // The whole-code timer starts from the first matched step, not from when the
                // component was enabled.
                timeSinceStartCode = 0;
            }
            timeSinceLastKey = 0;
            index++;
            waitForKeyChange = true;
            if (IsCombinationComplete())
            {
                SendCompleteMessage();
            }
        }
        // if we got the wrong input and we've already began test for squence
        else if (currentKey.HasValue && index > 0)
        {
            if (currentKey != code[index] || !currentKey.HasValue)
            {
                Reset();
            }
        }
    }

    void Reset()
    {
        index = 0;
    }

    bool IsCombinationComplete()
    {
        return index >= code.Length;
    }

    /// <summary>
    /// DontRequireReceiver means receivers without a method named message get no error. The reset
    /// afterward lets the code be entered again.
    /// </summary>
    void SendCompleteMessage()
    {
        if (receivers != null)
        {
            foreach (GameObject receiver in receivers)
            {
                receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
        }

        Reset();
    }
}
