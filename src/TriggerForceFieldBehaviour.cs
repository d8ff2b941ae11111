using UnityEngine;

public class TriggerForceFieldBehaviour : MonoBehaviour
{
    public bool triggered;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!triggered && MoosemanUtil.IsForceField(other))
        {
            triggered = true;
            TriggerAction(other);
        }
    }

    protected virtual void TriggerAction(Collider2D other)
    {
    }

    public void ResetTrigger()
    {
        triggered = false;
    }
}
