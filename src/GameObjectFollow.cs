/*
 * Every frame, places this object at the target's position plus offset, and can keep its own z.
 */
using UnityEngine;

public class GameObjectFollow : MonoBehaviour
{
    public GameObject target;
    public Vector3 offset;
    public bool ignoreZ;

    void Update()
    {
        
        Vector3 pos = target.transform.position + offset;
        if (ignoreZ) {
            pos.z = transform.position.z;
        }

        transform.position = pos;
    }
}
