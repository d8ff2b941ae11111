/*
 * Starts a spirit-world dialogue when the player presses the spirit input inside this trigger.
 * Update shows a hint while the player is inside and the dialogue has not begun. The press turns
 * the character to face right, halts its walking, disables input and enters the spirit world. The
 * initiated flag lets this run only once per stay. Leaving the trigger clears the flag, hides the
 * hint and turns the camera enforcer back off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogueInitiate : DoubleEndedTriggerBehaviour
{
    public Animator oshAnimator;

    public GameObject spaceHint;

    public Animator[] moosemenAnimators;
    public bool immediate;

    public bool kars;

    public SpiritDialogue dialogue;

    private bool initiated = false;

    private void Update()
    {
        if (entered && !initiated)
        {
            spaceHint.SetActive(true);
        }

        if (initiated)
        {
            spaceHint.SetActive(false);
        }

        if (entered && InputManager.SpiritPressed() && !initiated)
        {
            if (oshAnimator != null)
            {
                oshAnimator.SetTrigger("DialogStart");
            }

            // Only immediate triggers start the dialogue here; otherwise only the animator trigger
            // above is fired.
            if (immediate)
            {
                dialogue.StartDialogue();
            }

            var cameraPositionEnforcer = GetComponent<CameraPositionEnforcer>();

            if (cameraPositionEnforcer != null)
            {
                cameraPositionEnforcer.enabled = true;
            }

            // A negative x scale means the character faces left, so it is turned to face right and
            // the listed animators are set to speed 0 and not walking. The kars variant uses its
            // own controller below instead.
            if (SingletonBehaviour<MoosemanMarker>.Instance.transform.localScale.x < 0 && !kars)
            {
                SingletonBehaviour<MoosmanController>.Instance.Turn(1);

                foreach (Animator anim in moosemenAnimators)
                {
                    anim.SetFloat(AnimationParameterNames.SPEED, 0);
                    anim.SetBool("IsWalking", false);
                }
            }

            if (kars)
            {
                if(SingletonBehaviour<MoosemanKarsController>.Instance.transform.localScale.x < 0)
                {
                    SingletonBehaviour<MoosemanKarsController>.Instance.Turn();
                }
            }

            if (kars)
            {
                SingletonBehaviour<MoosemanKarsController>.Instance.StopDefaultSpped();
            }

            MoosemanUtil.DisableInput();
            
            SingletonBehaviour<MoosemanSpiritWorld>.Instance.EnterSpiritWorld();
            SingletonBehaviour<MoosemanSpiritWorld>.Instance.canEnter = false;

            initiated = true;
        }

        // This runs every frame while the player is outside, so leaving at any point resets the
        // trigger for the next visit.
        if (!entered)
        {
            var cameraPositionEnforcer = GetComponent<CameraPositionEnforcer>();

            if (cameraPositionEnforcer != null)
            {
                cameraPositionEnforcer.enabled = false;
            }

            initiated = false;

            spaceHint.SetActive(false);
        }
    }


}
