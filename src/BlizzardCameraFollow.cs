/*
 * Each frame places this object at the camera's x and y plus offset, with z forced to 0.
 */
using UnityEngine;

public class BlizzardCameraFollow : MonoBehaviour
{
    public Transform cameraTransform;
    public Vector2 offset;

    // Update is called once per frame
    void Update ()
    {
        Vector3 pos = cameraTransform.position;

        pos.x += offset.x;
        pos.y += offset.y;
        pos.z = 0f;

        transform.position = pos;
    }
}
