using UnityEngine;

public class TriggerBehaviour : MonoBehaviour
{
    public bool triggered;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (MoosemanUtil.IsMooseman(other))
        {
            Trigger();
        }
    }

    public void Trigger()
    {
        if (triggered)
            return;

        triggered = true;
        TriggerAction();
    }

    protected virtual void TriggerAction()
    {
    }

    public virtual void ResetTrigger()
    {
        triggered = false;
    }
}
