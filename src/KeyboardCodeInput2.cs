/*
 * Matches a cheat code written as input names (right, left, up, down, x, spirit) against
 * InputManager. On each key press while the trigger is entered, or with ignoreCollider set, it
 * advances on a match or restarts on a miss. Once complete it messages the receivers and stops for
 * good. Progress also resets every timeForCode seconds and whenever the trigger is left.
 */
using UnityEngine;

public class KeyboardCodeInput2 : DoubleEndedTriggerBehaviour
{
    public string[] cheatCode;
    public float timeForCode = 5f;
    public GameObject[] receivers;
    public string message;
    public bool ignoreCollider;

    private int index;
    private float elapsed;
    private bool completed;


	// Use this for initialization
	void Start ()
    {
        ResetCode();
	}

    // Update is called once per frame
    void Update()
    {
        if (completed)
        {
            return;
        }

        // elapsed does not restart on a match, so the whole code must fit in the window counted
        // from the last reset. With 5 seconds, resets fall at 5, 10 and so on, whatever the
        // progress.
        elapsed += Time.deltaTime;

        // Steps are tested only on frames where some key or button went down.
        if (Input.anyKeyDown)
        {
            if (entered || ignoreCollider)
            {
                if (CurrentKeyPressed(index))
                {
                    index++;
                }
                else
                {
                    // The missed press is not retried as the first step.
                    index = 0;
                }
            }
        }

        // Completion sets completed, which makes every later Update return at once.
        if (index == cheatCode.Length)
        {
            SendCompleteMessage();
        }

        if (elapsed >= timeForCode || (!entered && !ignoreCollider))
        {
            ResetCode();
        }
    }

    void ResetCode()
    {
        index = 0;
        elapsed = 0;
    }

    bool CurrentKeyPressed(int index)
    {
        string keyValue = cheatCode[index];

        if(keyValue == "right")
        {
            return InputManager.HorizontalAxisInputPure(true) > 0;
        }

        if(keyValue == "left")
        {
            return InputManager.HorizontalAxisInputPure(true) < 0;
        }

        if(keyValue == "up")
        {
            return InputManager.VerticalAxisInputPure(true) > 0;
        }

        if(keyValue == "down")
        {
            return InputManager.VerticalAxisInputPure(true) < 0;
        }

        if (keyValue == "x")
        {
            return InputManager.ForceFieldPressed();
        }

        if(keyValue == "spirit")
        {
            return InputManager.SpiritPressed();
        }

        // An unknown name never matches, so a code containing one cannot be completed.
        return false;
    }

    void SendCompleteMessage()
    {
        if (receivers != null)
        {
            foreach (GameObject receiver in receivers)
            {
                receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
        }
        completed = true;
        ResetCode();
    }
}
