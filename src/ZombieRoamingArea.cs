/*
 * Supplies a zombie's start position and the world-space x bounds of its box collider; the
 * collider is cached in Start, so the bounds are usable only after that.
 */
using UnityEngine;

public class ZombieRoamingArea : DoubleEndedTriggerBehaviour {
    private BoxCollider2D boxCollider;
    public Transform startPos;

    void Start() {
        boxCollider = GetComponent<BoxCollider2D>();
    }

    public Vector3 StartPosition() {
        return startPos.position;
    }

    public float LeftBoundX() {
        return boxCollider.bounds.min.x;
    }

    public float RightBoundX() {
        return boxCollider.bounds.max.x;
    }
}
