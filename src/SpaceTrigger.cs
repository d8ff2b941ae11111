using UnityEngine;

public class SpaceTrigger : DoubleEndedTriggerBehaviour {
    public GameObject hint;

    private void Update() {
        hint.SetActive(entered);
    }

    public void Stop() {
        entered = false;
        hint.SetActive(false);
    }
}
