using UnityEngine;

/// <summary>
/// While the player is inside, value is the player's x across the zone: 0 at the left edge, 1 at the right.
/// </summary>
public class PositionValueNormalizer : DoubleEndedTriggerBehaviour
{
    public float value;

    Collider2D zone;

    void Awake()
    {
        zone = GetComponent<Collider2D>();
    }

    void Update()
    {
        if (entered)
        {
            float x = SingletonBehaviour<MoosemanMarker>.Instance.transform.position.x;
            value = Mathf.Clamp01((x - zone.bounds.min.x) / zone.bounds.size.x);
        }
    }
}
