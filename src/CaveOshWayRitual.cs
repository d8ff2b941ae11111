/*
 * Starts a cave ritual when the spirit button is pressed inside spaceTrigger. It disables the
 * player controller, enters the spirit world and then locks it, shuts off the trigger, plays a
 * sound and starts the ritual camera animation.
 */
using UnityEngine;

public class CaveOshWayRitual : RitualBehaviourBase
{
    public SpaceTrigger spaceTrigger;
	public Animator ritualAnimator;
    public MoosmanController moosemanController;
	public GameObject cameraTransition;

	public CaveOshWayRitualCameraAnimationProxy animationProxy;

	public AudioSource ritualSound;

	void Update()
    {
		if (InputManager.SpiritPressed() && spaceTrigger.entered)
		{
			StartRitual();
		}
	}

	public void StartRitual()
	{
		Destroy(cameraTransition);
		moosemanController.enabled = false;
		SingletonBehaviour<MoosemanSpiritWorld>.Instance.EnterSpiritWorld();
		// This is set after EnterSpiritWorld, which does nothing while canEnter is false. Clearing
		// it also stops later spirit-button toggling.
		SingletonBehaviour<MoosemanSpiritWorld>.Instance.canEnter = false;
		moosemanController.GetComponent<Animator>().SetTrigger(AnimationNames.RITUAL);
	    spaceTrigger.Stop();
	    spaceTrigger.enabled = false;

		ritualSound.Play();

		StartCameraAnimation();
	}

	void StartCameraAnimation()
	{
		animationProxy.enabled = true;
		ritualAnimator.enabled = true;

		ritualAnimator.SetTrigger(AnimationNames.RITUAL);
	}
}
