/*
 * Deactivates target, or this object if none is set, once lifeTime seconds have passed since the
 * component was last enabled.
 */
using UnityEngine;

public class GameObjectTimerDisabler : MonoBehaviour
{
    public float lifeTime;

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
       elapsed += Time.deltaTime;

        if (elapsed >= lifeTime)
        {
            target.SetActive(false);
        }
    }
}
