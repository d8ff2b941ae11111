/*
 * Makes the body twenty times heavier once it has moved right past its starting x plus the
 * tolerance, and restores the starting mass otherwise. Example: start x 5, tolerance 1 and mass 2
 * give mass 40 at any x above 6.
 */
using UnityEngine;

public class PusherSpirit : MonoBehaviour
{
    public float positionToleranceX;

    public float maxSpeed;

    private Rigidbody2D rigidbody2D;

    private Vector3 startPosition;

    private float startMass;

    void Start()
    {
        rigidbody2D = GetComponent<Rigidbody2D>();
        startPosition = transform.position;
        startMass = rigidbody2D.mass;
    }

    void FixedUpdate()
    {
        if (transform.position.x > startPosition.x + positionToleranceX)
        {
            rigidbody2D.mass = startMass * 20.0F;
        }
        else
        {
            rigidbody2D.mass = startMass;
        }
    }
}
