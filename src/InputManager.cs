/*
 * Turns Unity's input axes and touches into game-level queries, and each one reports nothing while
 * controls are disabled. Horizontal movement also has a double-tap lock. Update watches the raw
 * horizontal axis each frame, and tapping, releasing and tapping again in one direction within
 * doubleClickDelay stores that direction in the static hold. HorizontalAxisInput then returns hold
 * in place of live input until the lock is cancelled. Touches in the screen's left and right
 * thirds count as directions, and touches in the middle third count as the spirit action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InputManager : SingletonBehaviour<InputManager>
{
    /// <summary>
    /// These names must match axes defined in the project's input settings.
    /// </summary>
    private static string HORIZONTAL = "Horizontal";
    private static string VERTICAL = "Vertical";

    public float doubleClickDelay;
    public float walkEps;

    /// <summary>
    /// Locked direction from a double tap: -1 left, 1 right, 0 none. Being static, it outlives
    /// scene loads, so the activeSceneChanged handler clears it.
    /// </summary>
    public static int hold = 0;

    /// <summary>
    /// Seconds the raw horizontal input has matched prevDir. It times a press, so long presses are
    /// rejected, and the gap after a release, so slow second taps are rejected.
    /// </summary>
    private float elapsed;

    private float holdElapsed;

    /// <summary>
    /// Direction of a finished first tap that is waiting for its second, or -2 when none is
    /// pending. -2 never equals an axis value, so the second-tap check can't match it.
    /// </summary>
    private int currentDir = -2;

    private bool changeDir;

    private int prevDir;

    /// <summary>
    /// Set when a press or a gap lasts doubleClickDelay. It stops that press from arming a first
    /// tap until input returns to zero.
    /// </summary>
    private bool resetFlag;

    bool disabledControls;

    void Awake()
    {
        // Removed again in OnDisable, so the handler doesn't stay registered after the manager is
        // disabled.
        SceneManager.activeSceneChanged += ResetHold;
    }

    void OnDisable()
    {
        SceneManager.activeSceneChanged -= ResetHold;
    }

    public void ResetHold(Scene scene, Scene next)
    {
        ResetHold();
    }

    public void DisableControls() {
        disabledControls = true;
    }

    public void EnableControls() {
        disabledControls = false;
    }

    public static float HorizontalAxisInput() {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return 0.0f;

        // An active lock wins over live input, so movement goes on after the key is released.
        if (hold != 0) {
            return hold;
        }

        return HorizontalAxisInputPure();
    }

    // Go direction at current frame instead of hold state
    private int AxisInputDeltaSnap(string axisName, float eps) {
        if (disabledControls)
            return 0;
        float rawAxisInput = Input.GetAxis(axisName);
        float abs = Mathf.Abs(rawAxisInput);
        if (abs > eps) {
            return (int) Mathf.Sign(rawAxisInput);
        }
        return 0;
    }

    public static float HorizontalAxisInputPure(bool snapped = false) {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return 0.0f;
        float horizontalInput = Input.GetAxis(HORIZONTAL);
        // The raw axis skips Unity's smoothing, so keyboard values are exactly -1, 0 or 1.
        if (snapped) {
            horizontalInput = Input.GetAxisRaw(HORIZONTAL);
        }

        if (horizontalInput == 0) // Still zero, check for touch controls
        {
            horizontalInput = GetTapInput();
        }
        return horizontalInput;
    }

    private int HorizontalAxisSnapped() {
        if (disabledControls)
            return 0;
        // The cast truncates, so a raw stick value of 0.7 becomes 0.
        return (int)HorizontalAxisInputPure(true);
    }

    public static float VerticalAxisInput() {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return 0.0f;
        return Input.GetAxis(VERTICAL);
    }

    public static float VerticalAxisInputPure(bool snapped = false) {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return 0.0f;
        float verticalInput = Input.GetAxis(VERTICAL);

       if (snapped) {
            verticalInput = Input.GetAxisRaw(VERTICAL);
        }

        if (verticalInput == 0) // Still zero, check for touch controls
        {
            verticalInput = GetTapInput();
        }
        return verticalInput;
    }

    static float GetTapInput() {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return 0.0f;
        // The first touch in the left or right third decides the direction. Middle-third touches
        // are read by SpiritPressed. Screen.width / 3 is integer division: on a 1000-pixel screen
        // the bounds are 333 and 666.
        foreach(Touch touch in Input.touches)
        {
            if (touch.position.x < Screen.width / 3)
                return -1; // Left Arrow
            if (touch.position.x > ((Screen.width / 3) * 2))
                return 1; // Right Arrow 
        }

        return 0;
    }

    /// <summary>
    /// bypassDisable lets a caller read the spirit action while controls are disabled.
    /// </summary>
    static public bool SpiritPressed(bool bypassDisable)
    {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls && !bypassDisable)
            return false;
        if (Input.GetMouseButtonDown(0)) // Left mouse button
        {
        }

        bool pressed = Input.GetAxisRaw("SpiritWorld") != 0.0f;

        if (!pressed)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.position.x > (Screen.width / 3))
                {
                    if (touch.position.x < ((Screen.width / 3) * 2))
                    {
                        pressed = true;
                        break;
                    }
                }
            }
        }
        return pressed;
    }

    static public bool SpiritPressed()
    {
        return SpiritPressed(false);
    }

    static public bool FirePressed()
    {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return false;
        return SpiritPressed();
    }

    static public bool FireReleased()
    {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return false;
        return !SpiritPressed();
    }

    static public bool ForceFieldPressed()
    {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return false;
        return Input.GetAxis("Fire") != 0.0f;
    }

    static public bool ForceFieldReleased()
    {
        if (SingletonBehaviour<InputManager>.Instance.disabledControls)
            return false;
        return Input.GetAxisRaw("Fire") == 0.0f;
    }

    /// <summary>
    /// Clears a pending first tap but leaves an active hold as it is.
    /// </summary>
    public void ResetDir() {
        currentDir = -2;
        elapsed = 0; // Just in case
        prevDir = 0;
    }

    public void ResetHold()
    {
        ResetDir();
        hold = 0;
        holdElapsed = 0;
    }

    void Update()
    {
        if (disabledControls) 
            return;
        // Tap timing reads only the raw axis, not touches.
        float rawInput = Input.GetAxisRaw(HORIZONTAL);
        if (hold != 0) {
            holdElapsed += Time.deltaTime;
        }

        if (hold != 0) {
            // Once the lock has lasted walkEps, holding its own direction ends it. So the key
            // pressed to set the lock must be let go within walkEps, and pressing it again later
            // releases the lock.
            if (rawInput == hold && holdElapsed > walkEps) { // Maintain hold for at least eps duration
                ResetHold();
            }
        }



        // Any change of input, or the frame after a timeout, restarts the timer.
        if (rawInput == prevDir && !resetFlag) { // Maintain same direction
            elapsed += Time.deltaTime;
        }
        else elapsed = 0;


        // A release after a short press arms the first tap. For example, right held 0.1 s with a
        // doubleClickDelay of 0.3 leaves currentDir at 1 and restarts elapsed to time the gap.
        if (rawInput == 0 && prevDir != 0 && hold == 0 && currentDir == -2 && !resetFlag) {
            currentDir = prevDir;
            elapsed = 0;
        }

        if (rawInput == 0) {
            resetFlag = false;
        }

        // Second tap: pressing the armed direction again sets hold to it. elapsed was just zeroed
        // by the change of input, so the gap limit comes from the timeout below clearing
        // currentDir first.
        if (rawInput != 0 && elapsed < doubleClickDelay && currentDir == rawInput) {
            hold = HorizontalAxisSnapped();
            currentDir = -2;
        }

        // A press or gap lasting doubleClickDelay drops any pending tap, and resetFlag keeps the
        // current press from arming one.
        if (elapsed >= doubleClickDelay) {
            ResetDir();
            resetFlag = true;
        }

        // Pressing the opposite direction, including a side-third touch, cancels the lock.
        if (HorizontalAxisSnapped() != hold && hold != 0 && rawInput != 0) {
            ResetHold();
        }

        // Snapped input falls back to touch, unlike rawInput above.
        prevDir = HorizontalAxisSnapped();
    }
}
