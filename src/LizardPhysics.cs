/*
 * While the trigger is entered and the Mooseman's spirit is in the spirit world, moves the lizard
 * along x relative to that spirit. It stops at the optional min and max bound transforms;
 * otherwise currentSpeed is zero. The animator's speed parameter receives the absolute current
 * speed every frame.
 */
using UnityEngine;

public class LizardPhysics : DoubleEndedTriggerBehaviour
{
    public float speed;
    public Transform maxDistance;
    public Transform minDistance;
    public Rigidbody2D rigidbody;
    public Animator animator;

    [ReadOnly]
    public float currentSpeed;

    private MoosemanSpiritWorld moosemanSpirit;

    // Start is called before the first frame update
    void Start()
    {
        moosemanSpirit = SingletonBehaviour<MoosemanSpiritWorld>.Instance;
    }

    /// <summary>
    /// A null bound means there is no limit on that side.
    /// </summary>
    private bool RightBounded()
    {
        if (maxDistance == null)
        {
            return false;
        }
        if (transform.position.x >= maxDistance.position.x)
        {
            return true;
        }
        return false;
    }

    private bool LeftBounded()
    {
        if (minDistance == null)
        {
            return false;
        }
        if (transform.position.x <= minDistance.position.x)
        {
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {
        if (entered && moosemanSpirit.inSpiritWorld)
        {
            currentSpeed = 0f;
            // Equal x leaves currentSpeed at zero.
            if (moosemanSpirit.transform.position.x > transform.position.x)
            {
            
                // Positive speed moves toward the spirit and negative speed moves away, checking
                // the bound on the side being headed to; e.g. speed 2 with the spirit to the right
                // checks maxDistance.
                if (speed < 0f && !LeftBounded() || speed > 0f && !RightBounded())
                {
                    currentSpeed = speed;
                }
            }
            else if (moosemanSpirit.transform.position.x < transform.position.x)
            {
                if (speed < 0f && !RightBounded() || speed > 0f && !LeftBounded())
                {
                    currentSpeed = -speed;
                }
            }

            // Only x is set; y keeps the velocity physics gave it.
            rigidbody.velocity = new Vector2(currentSpeed, rigidbody.velocity.y);
        }
        else
        {
            // No velocity is written here, so the body keeps whatever motion physics gives it.
            currentSpeed = 0f;
        }

        animator.SetFloat(AnimationParameterNames.SPEED, Mathf.Abs(currentSpeed));
    }
}
