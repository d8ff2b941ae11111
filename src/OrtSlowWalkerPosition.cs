/*
 * Moves an Ort's physics body to a given position and rotation through its Rigidbody2D. Once
 * borders are set, it returns the Ort to the pool when the body's x leaves the range between them.
 */
using UnityEngine;

public class OrtSlowWalkerPosition : MonoBehaviour
{
    public OrtSlowWalkerPool pool;
    public GameObject physics;

    private Rigidbody2D rb;
    private bool bordersSet = false;
    private Transform leftBorder;
    private Transform rightBorder;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void SetBorders(Transform leftBorder, Transform rightBorder) {
        bordersSet = true;
        this.leftBorder = leftBorder;
        this.rightBorder = rightBorder;
    }

    public void SetPosition(Vector3 position, Quaternion rotation)
    {
        if (rb == null)
        {
            // The rigidbody is looked up on first use, so SetPosition does not depend on Start
            // having run.
            rb = physics.GetComponent<Rigidbody2D>();
        }
        // MovePosition and MoveRotation apply on the next physics step, and only the z Euler angle
        // of the rotation is used.
        rb.MovePosition(new Vector2(position.x, position.y));
        rb.MoveRotation(rotation.eulerAngles.z);
    }

    public Vector3 GetPosition()
    {
        return physics.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Until SetBorders is called, no range check happens.
        if (bordersSet) {
            if (GetPosition().x < leftBorder.position.x || GetPosition().x > rightBorder.position.x) {
                pool.PutOrt(gameObject);
            }   
        }
    }
}
