using UnityEngine;

/// <summary>
/// Casts raycastNum rays from emissionPoint towards points spread evenly between the two pivots.
/// Any ray whose first hit is the player starts the attack.
/// </summary>
public class VakulConeTracker : MonoBehaviour {

    public Transform leftPivot;
    public Transform rightPivot;
    public Transform emissionPoint;
    /// <summary>
    /// The range starts at 2 so raycastNum - 1 in the spacing is never zero.
    /// </summary>
    [Range(2, 20)]
    public int raycastNum;

    public LayerMask raycastMask;

    public float raycastDistance = 10f;

    public Vakul vakul;

    bool moosemanVisible;
    public bool MoosemanVisible {

        get
        {
            return moosemanVisible;
        }

        set
        {
            if (!value)
            {
                rayColor = Color.white;
            }
            else
            {
                rayColor = Color.red;
            }
            moosemanVisible = value;
        }

    }

    Color rayColor;

    // Use this for initialization
    void Start () {
        MoosemanVisible = false;
    }

    // Constructs a raycast between emission point and end point
    // Returns true if MOOSEMAN is hit
    bool RaycastMooseman(Vector2 targetPoint)
    {
        // Convenience representation at the start of raycast as 3-vector
        Vector3 originAsVector3 = emissionPoint.position;
        // Raycast uses 2-vectors for origin & direction
        Vector2 origin = new Vector2(originAsVector3.x, originAsVector3.y);

        // Get the direction pointing from 2D origin to given 2D target point
        Vector3 conversionDirection = new Vector3(targetPoint.x, targetPoint.y, 0) - originAsVector3;

        Debug.DrawRay(originAsVector3, conversionDirection / conversionDirection.magnitude * raycastDistance, Color.white);

        // targetPoint - origin is the heading. Only the first collider in raycastMask counts, so
        // cover on that mask hides the player.
        RaycastHit2D hit = Physics2D.Raycast(origin, targetPoint - origin, raycastDistance, raycastMask);

        // Constructs a raycast that ends when hits a collider and colors white by default
        // If encounters MOOSEMAN before anything else during raycast, it becomes visible

        if (hit.collider != null && MoosemanUtil.IsMoosemanCollider(hit.collider))
        {
            MoosemanVisible = true;
            Debug.DrawRay(originAsVector3, conversionDirection / conversionDirection.magnitude * raycastDistance, Color.red);
            return true;
        }
        return false;
    }


    // Update is called once per frame
    void Update () {

        Vector2 left = new Vector2(leftPivot.position.x, leftPivot.position.y);
        Vector2 right = new Vector2(rightPivot.position.x, rightPivot.position.y);

        // Assumes the pivots sit on opposite sides of the parent's x origin with leftPivot on the
        // negative side. Pivots at -3 and 3 with 5 rays give step 1.5 and samples at -3, -1.5, 0,
        // 1.5, 3.
        float localWidth = Mathf.Abs(rightPivot.localPosition.x) + Mathf.Abs(leftPivot.localPosition.x);
        float increment = localWidth / (raycastNum - 1);

        bool isOneRayOnTarget = false;
        for (int i = 0; i < raycastNum; i ++)
        {

            // Every sample uses leftPivot's local y. Transforming through the parent keeps the fan
            // turned and flipped with the creature.
            Vector2 raycastLocal = new Vector2( leftPivot.localPosition.x + increment * i, leftPivot.localPosition.y);
            Vector3 raycast = leftPivot.parent.TransformPoint(raycastLocal);
            Vector2 raycast2d = new Vector2(raycast.x, raycast.y);
            if (RaycastMooseman(raycast2d))
            {
                isOneRayOnTarget = true;
            }



        }

        // Visibility is cleared only when no ray hits. A hit calls SpottedMooseman every frame,
        // which ignores repeats once hunting is off.
        if (!isOneRayOnTarget)
        {
            MoosemanVisible = false;
        }
        else
        {
            vakul.SpottedMooseman();
        }

    }
}
