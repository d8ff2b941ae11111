/*
 * Exposes the player's Rigidbody2D. The getter fetches it lazily in case it is read before Awake
 * has cached it.
 */
using UnityEngine;

public class MoosemanMarker : SingletonBehaviour<MoosemanMarker>
{
    Rigidbody2D rigidbody;

	public Rigidbody2D Rigidbody
    {
        get
        {
            if (rigidbody == null)
            {
                rigidbody = GetComponent<Rigidbody2D>();
            }

            return rigidbody;
        }
    }

    void Awake()
    {
        rigidbody = GetComponent<Rigidbody2D>();
	}

	void Update()
	{}
}
