/*
 * Turns a sprite off while its target's x lies outside the camera's horizontal view widened by
 * xTolerance, and back on when it returns.
 */
using UnityEngine;

public class SpriteOutOfFrustumDisabler : MonoBehaviour
{
    public SpriteRenderer sprite;
    public Transform target;
    
    public Camera camera;
    
    public float xTolerance;

    private void Update()
    {
        if(InBounds() && !sprite.enabled)
        {
            sprite.enabled = true;
        }
        else if(!InBounds() && sprite.enabled)
        {
            sprite.enabled = false;
        }
    }
    
    private bool InBounds()
    {
        float screenCenterX = camera.transform.position.x;

        // This is half the view width of an orthographic camera. Size 5 at aspect 16:9 gives about
        // 8.89, so with the camera at x 0 and tolerance 1 the sprite shows for target x between
        // -9.89 and 9.89.
        float halfWidth = camera.orthographicSize * camera.aspect;

        float targetX = target.position.x;

        return targetX < screenCenterX + halfWidth + xTolerance
            && targetX > screenCenterX - halfWidth - xTolerance;
    }
}
