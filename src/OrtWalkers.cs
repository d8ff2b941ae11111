/*
 * Forces the body to a fixed velocity every physics step, replacing whatever physics produced.
 */
using UnityEngine;

public class OrtWalkers : MonoBehaviour
{
    public Rigidbody2D rigidbody;

    public Vector2 velocity;

    private void FixedUpdate()
    {
        rigidbody.velocity = velocity;
    }
}
