/*
 * In the editor's gizmo pass, draws the outline of every BoxCollider2D on this object and its
 * children as four world-space lines. Each corner comes from the collider transform's position,
 * half the collider size and its offset. RotateX and RotateY then turn it about that position by
 * the transform's z angle, and the object's layer picks the line color.
 */
using UnityEngine;

public class DrawBoxCollidersInChildren : MonoBehaviour
{
    void OnDrawGizmos()
    {
        // Get all BoxCollider components in children
        BoxCollider2D[] boxColliders = GetComponentsInChildren<BoxCollider2D>();

        foreach (BoxCollider2D boxCollider in boxColliders)
        {
            // Apply collider's offset
            float offsetX = boxCollider.offset.x;
            float offsetY = boxCollider.offset.y;
            // This is the collider's own transform, which may be a child's, and it hides the
            // component's transform inside the loop.
            Transform transform = boxCollider.transform;
            
            // Only the z angle is used, which is the one rotation that shows in a 2D view.
            float angleRad = transform.rotation.eulerAngles.z * Mathf.Deg2Rad;

            // Size and offset are used as given, with no transform scale applied. Corners run
            // top-left, bottom-left, bottom-right, top-right before rotation.
            float x1_pre = transform.position.x - boxCollider.size.x / 2 + offsetX;
            float y1_pre = transform.position.y + boxCollider.size.y / 2 + offsetY;
            // Corners turn about the transform position, not the box center. With position (0,0),
            // size (2,2), no offset and 90°, the top-left corner (-1,1) becomes (-1,-1).
            float x1 = RotateX(x1_pre, y1_pre, transform.position.x, transform.position.y, angleRad);
            float y1 = RotateY(x1_pre, y1_pre, transform.position.x, transform.position.y, angleRad);
            Vector3 x1y1 = new Vector3(x1, y1, 0);

            float x2_pre = transform.position.x - boxCollider.size.x / 2 + offsetX;
            float y2_pre = transform.position.y - boxCollider.size.y / 2 + offsetY;
            float x2 = RotateX(x2_pre, y2_pre, transform.position.x, transform.position.y, angleRad);
            float y2 = RotateY(x2_pre, y2_pre, transform.position.x, transform.position.y, angleRad);
            Vector3 x2y2 = new Vector3(x2, y2, 0);

            float x3_pre = transform.position.x + boxCollider.size.x / 2 + offsetX;
            float y3_pre = transform.position.y - boxCollider.size.y / 2 + offsetY;
            float x3 = RotateX(x3_pre, y3_pre, transform.position.x, transform.position.y, angleRad);
            float y3 = RotateY(x3_pre, y3_pre, transform.position.x, transform.position.y, angleRad);
            Vector3 x3y3 = new Vector3(x3, y3, 0);

            float x4_pre = transform.position.x + boxCollider.size.x / 2 + offsetX;
            float y4_pre = transform.position.y + boxCollider.size.y / 2 + offsetY;
            float x4 = RotateX(x4_pre, y4_pre, transform.position.x, transform.position.y, angleRad);
            float y4 = RotateY(x4_pre, y4_pre, transform.position.x, transform.position.y, angleRad);
            Vector3 x4y4 = new Vector3(x4, y4, 0);

            // Red stays unless the layer equals one of the three Layers constants checked next.
            Gizmos.color = Color.red;

            if (transform.gameObject.layer == Layers.SPIRIT_WORLD) Gizmos.color = Color.blue;
            if (transform.gameObject.layer == Layers.HUMAN_WORLD) Gizmos.color = Color.magenta;
            if (transform.gameObject.layer == Layers.SPIRITS_ONLY) Gizmos.color = Color.grey;

            // The four lines close the loop 1-2-3-4-1.
            Gizmos.DrawLine(x1y1, x2y2);
            Gizmos.DrawLine(x2y2, x3y3);
            Gizmos.DrawLine(x3y3, x4y4);
            Gizmos.DrawLine(x4y4, x1y1);
        }
    }

    /// <summary>
    /// Counterclockwise rotation of (x, y) about the pivot (pivotX, pivotY).
    /// </summary>
    private float RotateX(float x, float y, float pivotX, float pivotY, float angleRad)
    {
        // First row of the 2D rotation matrix, applied to the offset from the pivot, with the
        // pivot added back.
        return Mathf.Cos(angleRad) * (x - pivotX) - Mathf.Sin(angleRad) * (y - pivotY) + pivotX;
    }

    /// <summary>
    /// Second row of the same rotation, giving y.
    /// </summary>
    private float RotateY(float x, float y, float pivotX, float pivotY, float angleRad)
    {
        return Mathf.Sin(angleRad) * (x - pivotX) + Mathf.Cos(angleRad) * (y - pivotY) + pivotY;
    }
}
