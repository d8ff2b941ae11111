using UnityEngine;

/// <summary>
/// Rotates a tree once the creature is more than tolerance past the tree's x, turning at speed
/// degrees per second for up to time seconds. ResetTurner, which the creature calls after killing
/// the player, restores the starting rotation and lets the turn happen again.
/// </summary>
public class VakulTreeTurner : MonoBehaviour
{

    public float time;
    public float speed;
    public float tolerance;

    private bool turning;


    private float elapsed;
    private Quaternion initialRotation;

    private void Start()
    {
        initialRotation = transform.rotation;
    }

    public void ResetTurner()
    {
        elapsed = 0;
        turning = false;
        transform.rotation = initialRotation;
    }

    private void Update()
    {
        if (!turning)
        {
            if(Vakul.Instance.transform.position.x > transform.position.x + tolerance)
            {
                turning = true;
            }
        }

        if (turning && elapsed < time)
        {
            transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
            elapsed += Time.deltaTime;
        }
    }
}
