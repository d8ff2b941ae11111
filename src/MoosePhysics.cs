/*
 * Once startled, the moose is driven at a fixed velocity every frame and, if lifetime is positive,
 * destroyed after that many seconds.
 */
using UnityEngine;

// class for behaviour of Moose
public class MoosePhysics : SingletonBehaviour<MoosePhysics> {
    public Rigidbody2D rb;
    public Vector2 velocity;
    public float lifetime;

    private bool startled = false;
    private float elapsed = 0;

    public void Startle() {
        startled = true;
    }

    private void Update() {
        if (startled) {
            rb.velocity = velocity;
            // elapsed only counts while startled, so an unstartled moose is never destroyed.
            elapsed += Time.deltaTime;
        }
        if (lifetime > 0 && elapsed >= lifetime) {
            Destroy(gameObject);
        }
    }
}
