/*
 * Moves the object's local position down, or up when inverse is set, wrapping every half sprite
 * height for a looping shaft. For example, a height of 4 gives a period of 2, and at speed 1 and
 * time 3 the offset is 1.
 */
using UnityEngine;

public class LightShaftScroller : MonoBehaviour
{
    public float scrollSpeed;
    public bool inverse;
    private float tileSizeY;

    // Use this for initialization
    void Start ()
    {
        tileSizeY = GetComponent<SpriteRenderer>().bounds.size.y / 2f;
    }
	
	// Update is called once per frame
	void Update () {
        float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeY);
        int inverseFactor = inverse ? -1 : 1;
        // This sets localPosition outright, so x and z relative to the parent are always zero.
        transform.localPosition = inverseFactor * Vector3.down * newPosition;
    }
}
