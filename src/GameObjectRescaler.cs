/*
 * Rescale sets the target's local x and y scale to the configured values and leaves z unchanged.
 */
using UnityEngine;

public class GameObjectRescaler : MonoBehaviour
{
    public GameObject target;
    public float x;
    public float y;

    public void Rescale() {
        Vector3 targetScale = target.transform.localScale;
        targetScale.x = x;
        targetScale.y = y;
        target.transform.localScale = targetScale;
    }
}
