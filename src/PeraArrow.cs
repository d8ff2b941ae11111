/*
 * Drives one fired arrow. Shoot applies the launch impulse, and FixedUpdate keeps the separate
 * visual on the body and tilts it along the flight. Hitting a ground or spirits-only layer strips
 * the physics so the arrow stays where it landed. Each arrow removes its parent object when the
 * player dies.
 */
using UnityEngine;

public class PeraArrow : MonoBehaviour
{
	public Rigidbody2D rigidbody;
	public Transform visual;

    public BoxCollider2D collider1;
    public BoxCollider2D collider2;

	void Start()
	{
		SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(DeleteArrow);
	}

	void OnDestroy()
	{
		if (SingletonBehaviour<MoosemanDeath>.Instance != null)
		{
			SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(DeleteArrow);
		}
	}

	void DeleteArrow()
	{
		Destroy (transform.parent.gameObject);
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
	    if (coll.gameObject.layer == Layers.GROUND || coll.gameObject.layer == Layers.SPIRITS_ONLY)
	    {
	        // Objects named ArrowTriggerHit on those layers do not stop the arrow.
	        if (coll.gameObject.name != "ArrowTriggerHit")
	        {
	            DestroyArrowPhysics();
	        }
		}
	}

    void DestroyArrowPhysics()
    {
        Destroy(GetComponent<DistanceJoint2D>());
        Destroy(rigidbody);
        Destroy(collider1);
        Destroy(collider2);
    }

    public void Shoot(Vector2 force)
	{
		if(SingletonBehaviour<MoosemanMarker>.Instance.transform.localScale.x < 0)
		{
			visual.transform.localScale *= -1f;
		}

		rigidbody.AddForce(force, ForceMode2D.Impulse);

		transform.Rotate (new Vector3(0f, 0f, 360f - Vector3.Angle(transform.right, rigidbody.velocity)));
    }

    void FixedUpdate()
    {
        // Once DestroyArrowPhysics has removed the body, rigidbody compares equal to null and the
        // visual stops updating.
        if (rigidbody != null)
        {
            visual.transform.position = transform.position;

            float angle = Vector3.Angle(transform.right, rigidbody.velocity.normalized)/2;

            if (rigidbody.velocity.y < 0)
            {
	            // Falling makes velocity.y negative, so the tilt flips sign and grows with fall
	            // speed. A tilt of 20 with velocity.y -2 and a random 1.1 becomes -44.
	            angle *= rigidbody.velocity.y * Random.Range(1f, 1.2f);

	        }

			if(rigidbody.velocity.x < 0f)
			{
				angle *= -1f;
			}

			float smoothVelocity = 2f;
	        float currentTurn = Mathf.SmoothDampAngle(visual.transform.rotation.eulerAngles.z, angle, ref smoothVelocity, Time.fixedDeltaTime);

	        if (currentTurn - angle > 30f)
	        {
		        currentTurn = angle;
	        }

	        visual.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, currentTurn));
        }
	}
}
