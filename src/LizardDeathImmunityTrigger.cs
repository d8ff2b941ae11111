/*
 * Makes the Mooseman immune to death while inside this trigger and removes the immunity on exit.
 */
using UnityEngine;

public class LizardDeathImmunityTrigger : DoubleEndedTriggerBehaviour {

    protected override void TriggerEnterAction() {
        SingletonBehaviour<MoosemanDeath>.Instance.immuneToDeath = true;
    }

    protected override void TriggerExitAction() {
        SingletonBehaviour<MoosemanDeath>.Instance.immuneToDeath = false;
    }
}
