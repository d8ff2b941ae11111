/*
 * Trigger that sets the Kill animation on the Vorsa singleton.
 */
using UnityEngine;

public class VorsaKillTrigger : TriggerBehaviour {
    protected override void TriggerAction() {
        Vorsa.Instance.GetComponent<Animator>().SetTrigger("Kill");
    }
}
