/*
 * Scrolls a fog sprite horizontally. At Start it clones itself one sprite width to the right, as a
 * child without this script, so the pair forms a seamless strip. Each frame it either wraps its
 * offset from the start with Mathf.Repeat for an endless loop, or, with bounce set, moves at
 * scrollSpeed and reverses one sprite width either side of the start.
 */
using UnityEngine;

public class FogScroller : MonoBehaviour
{
    public float scrollSpeed;
    public bool inverse;
    public bool bounce;
    public float distance;

    private Vector3 startPosition;
    private float travelDist;

    private float bounceDir = 1f;

	// Use this for initialization
	void Start ()
    {
        startPosition = transform.position;
        // The sprite's world width is both the wrap period and the bounce range.
        travelDist = GetComponent<SpriteRenderer>().bounds.size.x;

        Vector3 position = transform.position + new Vector3(travelDist, 0f, 0f);
        
        GameObject obj = Instantiate(this.gameObject, position, transform.rotation);
        obj.transform.parent = transform;
        // Removing the script from the clone before the clone's Start runs stops the clone from
        // spawning yet another copy.
        DestroyImmediate(obj.GetComponent<FogScroller>());

        bounceDir = 1f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(!bounce)
        {
            // With scrollSpeed 1 and width 8, time 10 gives an offset of 2. At time 16 the offset
            // wraps to 0, when the child clone has just reached the original start.
            float newPosition = Mathf.Repeat(Time.time * scrollSpeed, travelDist);
            int inverseFactor = inverse ? -1 : 1;
            transform.position = startPosition + inverseFactor * Vector3.right * newPosition;
        }
        else
        {

            float minDist = startPosition.x - travelDist;
            float maxDist = startPosition.x + travelDist;
            // Direction flips only when the edge is crossed while heading toward it, so being past
            // an edge does not flip it every frame.
            if(bounceDir == 1f)
            {
                if(transform.position.x >= maxDist)
                {
                    bounceDir *= -1f;
                }
            }
            else if(bounceDir == -1f)
            {
                if(transform.position.x <= minDist)
                {
                    bounceDir *= -1f;
                }
            }

            transform.position += bounceDir * Vector3.right * Time.deltaTime * scrollSpeed;
        }
	}
}
