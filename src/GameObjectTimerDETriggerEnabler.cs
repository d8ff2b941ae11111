/*
 * While the base class's entered flag is set and target is inactive in the hierarchy, time is
 * counted up, and target is activated once requiredTime has passed. Entering, leaving or
 * re-enabling starts the count again.
 */
using UnityEngine;


public class GameObjectTimerDETriggerEnabler : DoubleEndedTriggerBehaviour
{
    public float requiredTime;

    public GameObject target;

    private float elapsed;

    protected void OnEnable() {
        elapsed = 0;

        if (target == null)
        {
            target = gameObject;
        }
    }

    void Update()
    {
        if (entered && !target.activeInHierarchy) {
            elapsed += Time.deltaTime;
            if (elapsed >= requiredTime)
            {
                target.SetActive(true);
            }
         }
    }

    protected override void TriggerEnterAction() {
        elapsed = 0;
    }

    protected override void TriggerExitAction()
    {
        elapsed = 0;
    }
}
