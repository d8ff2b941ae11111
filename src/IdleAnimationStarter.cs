/*
 * Counts the time the animator spends in the regular idle state on layer 0. Once that reaches
 * startDelta while the controller is enabled, it fires a random idle trigger on the animator and
 * on the shadow, if one is set. Leaving idle resets the count.
 */
using UnityEngine;

public class IdleAnimationStarter : MonoBehaviour {
	
	public Animator animator;
	public string regularIdleName;
	public string[] idleTriggers;
	
	public float startDelta;
	
	private float elapsed;

    public MoosemanShadow shadow;
	
	private bool InIdleState() {
		return animator.GetCurrentAnimatorStateInfo(0).IsName(regularIdleName);
	}
	
	// Update is called once per frame
	void Update () {
		if(InIdleState()) {
			elapsed+=Time.deltaTime;
			if(elapsed>=startDelta && SingletonBehaviour<MoosmanController>.Instance.enabled) {
				Reset();
				PlayRandomIdleAnimation();
			}
		} else {
			Reset();
		}
	}
    
    private void Reset() {
        elapsed = 0;
    }

	private void PlayRandomIdleAnimation() {
		// The int Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
		// picked; idleTriggers must not be empty.
		string trigger = idleTriggers[Random.Range(0,idleTriggers.Length)];
		animator.SetTrigger(trigger);
        if(shadow != null) {
            shadow.Animator.SetTrigger(trigger);
        }
	}
}
