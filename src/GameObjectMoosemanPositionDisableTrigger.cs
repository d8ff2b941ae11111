/*
 * When the base class invokes TriggerAction, deactivates obj if the MoosemanMarker singleton's x
 * is beyond distance.
 */
using UnityEngine;

public class GameObjectMoosemanPositionDisableTrigger : TriggerBehaviour
{
    public float distance;

    public GameObject obj;

    protected override void TriggerAction()
    {
        if (SingletonBehaviour<MoosemanMarker>.Instance.transform.position.x > distance)
        {
            obj.SetActive(false);
        }
    }
}
