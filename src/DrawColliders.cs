/*
 * Draws editor gizmos for an attached edge collider and box collider: yellow lines join
 * consecutive edge points, and a red rectangle outlines the box. Both shapes are placed by adding
 * the object's world position to the collider's local coordinates, so rotation and scale are not
 * applied.
 */
using UnityEngine;

public class DrawColliders : MonoBehaviour {

	void OnDrawGizmos()
	{
		EdgeCollider2D collider = GetComponent< EdgeCollider2D >();
		BoxCollider2D box = GetComponent<BoxCollider2D>();
		Transform transform = GetComponent<Transform>();
		if (collider != null)
		{
			int i = 0;
			foreach(Vector2 point in collider.points)
			{
				// Skips the last point, which has no successor; with three points, segments 0-1
				// and 1-2 are drawn.
				if( i != collider.points.Length - 1 )
				{
					Vector3 p1 = new Vector3(point.x + transform.position.x, point.y + transform.position.y, 0);
					Vector3 p2 = 
						new Vector3(collider.points[ i + 1 ].x + transform.position.x, 
						            collider.points[ i + 1 ].y + transform.position.y, 0);
					Gizmos.color = Color.yellow;
					Gizmos.DrawLine(p1, p2);
					i++;
				}
			}
		}
		float offsetX = box != null ? box.offset.x : 0f;
		float offsetY = box != null ? box.offset.y : 0f;
		if (box != null)
		{
			// Corners go top-left, bottom-left, bottom-right, top-right around the offset centre;
			// a 2x1 box at the origin spans x -1 to 1 and y -0.5 to 0.5.
			Vector3 p1 = new Vector3(transform.position.x - box.size.x/2 + offsetX, transform.position.y + box.size.y/2 + offsetY, 0);
			Vector3 p2 = new Vector3(transform.position.x - box.size.x/2 + offsetX, transform.position.y - box.size.y/2 + offsetY, 0);
			Vector3 p3 = new Vector3(transform.position.x + box.size.x/2 + offsetX, transform.position.y - box.size.y/2 + offsetY, 0);
			Vector3 p4 = new Vector3(transform.position.x + box.size.x/2 + offsetX, transform.position.y + box.size.y/2 + offsetY, 0);
			Gizmos.color = Color.red;
			Gizmos.DrawLine(p1, p2);
			Gizmos.DrawLine(p2, p3);
			Gizmos.DrawLine(p3, p4);
			Gizmos.DrawLine(p4, p1);
		}
	}
}
