/*
 * Keeps a line of pooled Orts walking along the slope from leftLinePoint to rightLinePoint, with
 * at most frontCountMax ahead of center and backCountMax behind it. Each frame SpawnOrt counts the
 * tracked Orts on each side of center. Where a side is short, it places one more Ort distance
 * beyond the outermost one on that side, on the line, rotated to its slope and fully transparent.
 * The pool's callback removes recycled Orts from the tracked set, so their gaps get refilled.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrtSlowWalkerBunchSpawner : MonoBehaviour {
    public OrtSlowWalkerPool pool;
    public Transform ortParent;

    public int frontCountMax;
    public int backCountMax;

    public float distance;
    public float speed;
    public Transform rightLinePoint;
    public Transform leftLinePoint;
    public Transform rightBorder;
    public Transform leftBorder;
    public Transform center;
    public bool clipLeft;

    /// <summary>
    /// Orts this spawner placed that have not been pooled since; the per-side counts come from it.
    /// </summary>
    private HashSet<GameObject> orts = new HashSet<GameObject>();
    private float elapsed;
    /// <summary>
    /// Slope of the walk line; e.g. points (0,0) and (10,2) give m 0.2 and about 11.3 degrees of
    /// rotation.
    /// </summary>
    private float m;
    private Quaternion rot;
    private List<SpriteRenderer> sprites = new List<SpriteRenderer>();

    private void Start() {
        pool.SubscribeOnPooling(ToPool);
        // An active prototype is deactivated and queued, so the first PopOrt hands it back like
        // any other Ort.
        if (pool.prototype.activeInHierarchy) {
            pool.PutOrt(pool.prototype);
        }
        m = (leftLinePoint.position.y - rightLinePoint.position.y) / (leftLinePoint.position.x - rightLinePoint.position.x);
        rot = Quaternion.Euler(0, 0, Mathf.Atan(m) * Mathf.Rad2Deg);
        // Each SpawnOrt call adds at most one Ort per side, so this initial pass can fill both
        // sides; Update keeps topping them up afterwards.
        for (int i = 0; i < frontCountMax + backCountMax; ++i) {
            SpawnOrt();
        }
    }

    private void ToPool(GameObject ort) {
        if (orts.Contains(ort)) {
            orts.Remove(ort);
        }
    }

    private Vector3 GetCenterPosition() {
        return center.position;
    }

    private void SpawnOrt() {
        Vector3 minPosition = Vector3.zero;
        Vector3 maxPosition = Vector3.zero;
        int frontCount = 0;
        int backCount = 0;
        Vector3 central = GetCenterPosition();
        foreach (GameObject ort in orts) {
            var ortPosition = ort.transform.position;
            float x = ortPosition.x;
            // An Ort exactly at center counts as behind.
            if (x <= central.x) {
                backCount++;
                // A zero x stands for no position yet, so the first Ort seen on each side becomes
                // the starting extreme.
                if (minPosition.x > x || minPosition.x == 0) {
                    minPosition = ortPosition;
                }
            } else {
                frontCount++;
                if (maxPosition.x < x || maxPosition.x == 0) {
                    maxPosition = ortPosition;
                }
            }
        }
        if (frontCount < frontCountMax) {
            SpawnInFront(maxPosition);
        }
        if (backCount < backCountMax) {
            SpawnInBack(minPosition);
        }
    }

    private void Update() {
        elapsed += Time.deltaTime;
        SpawnOrt();
    }

    private void SpawnInBack(Vector3 minPosition) {
        // With no Ort behind, the first one goes distance left of center; e.g. center x 4 and
        // distance 1.5 place it at 2.5, and the next at 1.0.
        if (minPosition.x == 0) {
            minPosition = GetCenterPosition();
        }
        minPosition.x -= distance;
        // No Ort is added on this side when the new x is at or beyond either border or, with
        // clipLeft, at or left of leftLinePoint.
        if (minPosition.x <= leftBorder.position.x || minPosition.x >= rightBorder.position.x || minPosition.x <= leftLinePoint.position.x && clipLeft) {
            return;
        }
        GameObject ort = SpawnOrt(minPosition);
        orts.Add(ort);
    }

    private void SpawnInFront(Vector3 maxPosition) {
        if (maxPosition.x == 0) {
            maxPosition = GetCenterPosition();
        }
        maxPosition.x += distance;
        // Same limits as the back side, checked against the position distance right of the
        // front-most Ort.
        if (maxPosition.x >= rightBorder.position.x || maxPosition.x <= leftBorder.position.x || maxPosition.x <= leftLinePoint.position.x && clipLeft) {
            return;
        }
        GameObject ort = SpawnOrt(maxPosition);
        orts.Add(ort);
    }

    float GetYPosition(float x) {
        // Point-slope form through leftLinePoint, so every spawned Ort sits on the line whatever y
        // it was given.
        return m * (x - leftLinePoint.position.x) + leftLinePoint.position.y;
    }

    protected GameObject SpawnOrt(Vector3 position) {
        var ortObject = pool.PopOrt();
        position.y = GetYPosition(position.x);
        ortObject.transform.position = position;
        ortObject.transform.rotation = rot;
        var move = ortObject.GetComponent<SimpleMovementBehaviour>();
        // ySpeed is derived from xSpeed so the Ort keeps walking along the slope; e.g. xSpeed 1
        // and m 0.2 give ySpeed 0.2.
        move.ySpeed = move.xSpeed * m;
        // The shared list is cleared before reuse, and every SpriteRenderer collected under the
        // Ort starts at alpha 0.
        sprites.Clear();
        MoosemanUtil.GetComponentsInChildrenRecursive(ortObject, sprites);
        foreach (var sprite in sprites) {
            Color color = sprite.color;
            color.a = 0;
            sprite.color = color;
        }
        if (ortParent == null) {
            // SetParent with true keeps the world position and rotation just assigned.
            ortObject.transform.SetParent(transform, true);
        } else {
            ortObject.transform.SetParent(ortParent, true);
        }
        return ortObject;
    }

    private void OnDrawGizmos() {
        // Draws the walk line in the editor.
        Gizmos.color = Color.magenta;
        Gizmos.DrawLine(leftLinePoint.position, rightLinePoint.position);
    }
}
