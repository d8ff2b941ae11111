/*
 * A kill trigger for the mooseman that does nothing while the mooseman is immune to death, or
 * while the force field is on if doNotKillWithForcefield is set. Deaths cycle through translated
 * hint texts after killHintOffset plain deaths.
 */
using UnityEngine;


public class KillSpawn : TriggerBehaviour {
    public string[] hintTexts;
    public int killHintOffset;
	public bool doNotKillWithForcefield;
	
    protected int killCount;

    protected override void TriggerAction() {
		if(doNotKillWithForcefield && SingletonBehaviour<MoosemanForceFieldController>.Instance.ForceFieldActivated) {
			// Each early exit clears triggered before returning, as the normal path does.
			triggered = false;
			return;
		}
		if(SingletonBehaviour<MoosemanDeath>.Instance.immuneToDeath) {
			triggered = false;
			return;
		}
        if(this.enabled) {
            this.KillMooseman();
        }
        triggered = false;
    }

    public void KillMooseman() {
        triggered = false;
        // For example, with offset 2 and two hints: counts 0 and 1 reap plainly, 2 shows hint 0,
        // and 3 shows hint 1. That last hint sets the count to -1, and the increment brings it to
        // 0, so the cycle restarts.
        int hintIndex = killCount - killHintOffset;
        if(killCount >= killHintOffset && hintIndex < hintTexts.Length) {
            string text = hintTexts[hintIndex];
            string translated = SingletonBehaviour<TranslationEngine>.Instance.Translate(text);
            SingletonBehaviour<MoosemanDeath>.Instance.Reap(translated);
            if(hintIndex + 1 >= hintTexts.Length) {
                killCount = -1;
            }
        } else {
            SingletonBehaviour<MoosemanDeath>.Instance.Reap();
        }
        killCount++;
    }

    

    // Update is called once per frame
    void Update() {

    }
}
