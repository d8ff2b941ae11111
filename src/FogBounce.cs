/*
 * Moves this object back and forth along x within distance of the anchor's current x, reversing at
 * either edge.
 */
using UnityEngine;

public class FogBounce : MonoBehaviour
{
    public Transform anchor;
    public float distance;
    public float speed;
    [ReadOnly]
    public float currentSpeed;

    // Use this for initialization
    void Start ()
    {
        currentSpeed = speed;
    }

    float MinPosX()
    {
        return anchor.position.x - distance;
    }

    float MaxPosX()
    {
        return anchor.position.x + distance;
    }
	
	// Update is called once per frame
	void Update () {
        
        // Edges are recomputed from the anchor each frame, so the range follows it. With anchor x
        // 10 and distance 2, the object turns at 12 and 8, and one that starts outside that range
        // is sent back toward it.
        if(transform.position.x >= MaxPosX())
        {
            currentSpeed = speed * -1f;
        }
        if(transform.position.x <= MinPosX())
        {
            currentSpeed = speed;
        }

        Vector3 pos = transform.position;
        pos.x += currentSpeed * Time.deltaTime;
        transform.position = pos;

    }
}
