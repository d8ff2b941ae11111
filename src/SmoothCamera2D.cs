/*
 * Singleton 2D follow camera. In FixedUpdate, unless fixedPos is set or there is no target, it may
 * first switch framing sides based on which way the target faces. It then SmoothDamps toward a
 * position that keeps the target at viewport point (currentOffsetX, yOffset), adds the shake
 * offset, and limits the result with raycasts against CAMERA_BOUNDS colliders. After a side
 * switch, the slower turnDampTime applies until the camera is within turnDampEPS of its goal on
 * both axes.
 */
using UnityEngine;

public class SmoothCamera2D : SingletonBehaviour<SmoothCamera2D>
{
    public bool fixedPos;
    public Transform target;
    public float dampTime = 0.15f, turnDampTime = 0.6f;
    /// <summary>
    /// Minimum seconds after a side switch before another switch is considered.
    /// </summary>
    public float cameraSwitchDelay = 1f;
    /// <summary>
    /// Viewport x of the target when facing right; facing left uses 1 - xOffset. For example, 0.3
    /// keeps a right-facing target in the left third of the view.
    /// </summary>
    public float xOffset = 0.5f;
    public float currentOffsetX;
    public float yOffset = 0.5f;
    public float raycastOffset = 0.1f;
    public float cameraSmoothingVelocity = 3f;
    /// <summary>
    /// Public for inspection, but recomputed every frame.
    /// </summary>
    public float currentDampTime;
    public bool ignoreFarOffBounds;
    public float offsetTolerance1;
    public float offsetTolerance2;
    public float offsetTolerance3;
    public float turnDampEPS = 0.5f;
    
    private bool turning;
    private Vector3 velocity = Vector3.zero;
    private float cameraSwitchElapsed;
    private Vector3 shakeOffset;

    /// <summary>
    /// Each enable restarts in the xOffset framing with normal damping.
    /// </summary>
    void OnEnable()
    {
        currentOffsetX = xOffset;
        turning = false;
    }

    public void LeftPosition()
    {
        cameraSwitchElapsed = 0;
        currentOffsetX = xOffset;
        turning = true;
    }

    public void RightPosition()
    {
        cameraSwitchElapsed = 0;
        currentOffsetX = (1f - xOffset);
        turning = true;
    }

    void FixedUpdate()
    {
        if (target && !fixedPos)
        {
            Vector3 point = GetTargetPoint();

            SwitchCameraPosition();

            PositionCameraDamped(point);
        }
    }

    /// <summary>
    /// Viewport coordinates run from 0 to 1 across the visible area.
    /// </summary>
    Vector3 GetTargetPoint()
    {
        return Camera.main.WorldToViewportPoint(target.position);
    }

    void PositionCameraDamped(Vector3 point)
    {
        PositionCamera(point, false);
    }

    void PositionCameraImmediate(Vector3 point)
    {
        PositionCamera(point, true);
    }

    /// <summary>
    /// Skips a wall hit when the target is more than four orthographic sizes to its right. For
    /// example, with size 5 and a wall at x 0, a target past x 20 ignores it.
    /// </summary>
    bool IgnoreResult(Vector2 hitPoint)
    {
        return ignoreFarOffBounds && target.position.x > hitPoint.x + Camera.main.orthographicSize * 4f;
    }

    Vector3 BoundPosition(Vector3 position)
    {
        float velocity2 = 0.1f;

        float orthographicSize = Camera.main.orthographicSize;

        // The rays start from the current camera position, not the proposed one, and use a mask
        // that hits only the camera-bounds layer.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.up, orthographicSize + raycastOffset, 1 << Layers.CAMERA_BOUNDS);
        Debug.DrawRay(transform.position, orthographicSize * Vector2.up, Color.cyan);
        if (hit.collider != null)
        {
            // A ceiling hit caps y so the view's top edge stays below it. For example, size 5 and
            // a hit at y 20 give at most 15.
            float y_val = hit.point.y - orthographicSize;
            if (y_val < position.y)
            {
                position = new Vector3(position.x, y_val, position.z);
            }
        }

        // Half the view width in world units, from orthographic size times aspect. For example,
        // size 5 at 1920 by 1080 gives about 8.89.
        float halfWidth = Camera.main.orthographicSize * Camera.main.pixelWidth / Camera.main.pixelHeight;

        hit = Physics2D.Raycast(transform.position, Vector2.left, halfWidth + raycastOffset, 1 << Layers.CAMERA_BOUNDS);
        if (hit.collider == null)
        {
            Debug.DrawRay(transform.position, halfWidth * Vector2.left, Color.cyan);
        }
        else
        {
            Debug.DrawLine(transform.position, new Vector3(hit.point.x, hit.point.y, 0f), Color.cyan);
        }
        if (hit.collider != null)
        {
            // This is where the view's left edge would sit exactly on the wall. For example, a
            // wall at x 2 with half width 8.89 gives 10.89, and a proposed x below that is pulled
            // toward it unless IgnoreResult applies.
            float x_val = hit.point.x + halfWidth;
            if (x_val > position.x && !IgnoreResult(hit.point))
            {
                x_val = Mathf.Clamp(Mathf.SmoothDamp(position.x, x_val, ref velocity2, 1f), x_val, position.x);
                position = new Vector3(x_val, position.y, position.z);
            }
        }

        hit = Physics2D.Raycast(transform.position, Vector2.right, halfWidth + raycastOffset, 1 << Layers.CAMERA_BOUNDS);
        Debug.DrawRay(transform.position, halfWidth * Vector2.right, Color.cyan);
        if (hit.collider != null)
        {
            // Mirror of the left case: a proposed x past the point where the right edge meets the
            // wall is pulled back toward it.
            float x_val = hit.point.x - halfWidth;
            if (x_val < position.x && !IgnoreResult(hit.point))
            {
                x_val = Mathf.Clamp(Mathf.SmoothDamp(position.x, x_val, ref velocity2, 1f), position.x, x_val);
                position = new Vector3(x_val, position.y, position.z);
            }
        }
        
        return position;
    }

    /// <summary>
    /// The offset persists and is added every FixedUpdate until replaced, for example by passing
    /// Vector3.zero.
    /// </summary>
    public void SetShakeOffset(Vector3 shakeOffset)
    {
        this.shakeOffset = shakeOffset;
    }

    void PositionCamera(Vector3 point, bool immediate)
    {
        // find target diff relative to camera pos
        Vector3 targetDiff = target.position - Camera.main.ViewportToWorldPoint(new Vector3(currentOffsetX, yOffset, point.z));
        Vector3 clampCenter = transform.position + targetDiff;

        // get the damp time
        currentDampTime = dampTime;
        if(turning)
        {
            currentDampTime = turnDampTime;
        }

        Vector3 position = target.position;
        if (!immediate)
        {
            position = Vector3.SmoothDamp(transform.position, clampCenter, ref velocity, currentDampTime);
        }
        // Shake is added before bounding, so the walls also limit the shake.
        position = ShakePosition(position);
        transform.position = BoundPosition(position);

        // Turning ends only when the camera is close to the goal on both axes, which restores
        // normal damping.
        if (NearlyOnXPosition(clampCenter) && NearlyOnYPosition(clampCenter))
        {
            turning = false;
        }
    }

    Vector3 ShakePosition(Vector3 targetPosition)
    {
        return targetPosition + shakeOffset;
    }

    public bool NearlyOnYPosition(Vector3 destination)
    {
        return MoosemanUtil.NearlyEquals(transform.position.y, destination.y, turnDampEPS);
    }

    public bool NearlyOnXPosition(Vector3 destination)
    {
        return MoosemanUtil.NearlyEquals(transform.position.x, destination.x, turnDampEPS);
    }

    /// <summary>
    /// After the delay, a target that faces left but has drifted left of the framing by more than
    /// the tolerance is reframed, and likewise to the right. For example, with currentOffsetX 0.3
    /// and tolerance 0.1, a left-facing target at 0.15 switches the framing to 0.7.
    /// </summary>
    void SwitchCameraPosition()
    {
        cameraSwitchElapsed += Time.deltaTime;
        if (cameraSwitchElapsed < cameraSwitchDelay)
        {
            return;
        }

        float pointX = Camera.main.WorldToViewportPoint(target.position).x;

        if (FacingLeft() && pointX < currentOffsetX - OffsetTolerance())
        {
            RightPosition();
        }
        else if (FacingRight() && pointX > currentOffsetX + OffsetTolerance())
        {
            LeftPosition();
        }
    }

    /// <summary>
    /// The tolerance depends on zoom: size up to 6 uses the first, up to 10 the second, and
    /// anything larger the third.
    /// </summary>
    float OffsetTolerance()
    {
        float c = Camera.main.orthographicSize;
        if(c <= 6)
        {
            return offsetTolerance1;
        }
        if(c <= 10)
        {
            return offsetTolerance2;
        }
        return offsetTolerance3;
    }

    bool FacingLeft()
    {
        // Facing is read from the sign of the target's x scale, so a sprite flipped by negative
        // scale faces left.
        return target.localScale.x < 0;
    }

    bool FacingRight()
    {
        return !FacingLeft();
    }
}
