/*
 * Charges and fires bow arrows. A press starts the draw animation and timer. A release fires if
 * ReadyToShoot has already been called; otherwise the shot waits and fires when it is called.
 * Arrow force grows with draw time, and spawned arrows are capped at maxArrows, with the oldest
 * destroyed first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PeraArrowShot : SingletonBehaviour<PeraArrowShot>
{
	public bool toPermanentAim;

	public GameObject arrowPrefab;
	public Transform arrowContainer;
	public Vector2 posCorrection;

	public Animator peraAnimator;

	public float maxArrows;

	public Color arrowColor;
	
	[Header("Force")]
	public Vector2 minForce;
	public Vector2 maxForce;

	public float xForceRandomCoeff;
	public float yForceRandomCoeff;

	[Header("Time")]
	public float bowstringTime;
	
	bool pressed;
	bool readyToShoot;
	bool waitForShot;
	float elapsed;

	public bool canShoot = true;

	Queue<GameObject> arrows = new Queue<GameObject>();

	void Update()
	{
        if (waitForShot || !canShoot)
        {
        	return;
        }

		if ((InputManager.FirePressed() && !pressed) || toPermanentAim)
		{
			peraAnimator.SetTrigger("PeraShotStart");
			peraAnimator.SetBool("WaitForShot", true);

			pressed = true;
			elapsed = 0f;
		}

		// Permanent aim starts the draw once and then disables further shooting.
		if (toPermanentAim)
		{
			canShoot = false;
			return;
		}

		if (pressed)
			elapsed += Time.deltaTime;

		if (pressed && InputManager.FireReleased() && readyToShoot)
		{
			Shoot ();
			readyToShoot = false;
		}
		else if (pressed && InputManager.FireReleased() && !readyToShoot)
		{
			peraAnimator.SetBool("WaitForShot", true);
			waitForShot = true;
		}
	}

	void Shoot()
	{
		peraAnimator.SetBool("WaitForShot", false);

		Shoot(CalcForce());

		pressed = false;
	}

	public void ReadyToShoot()
	{
		if (waitForShot)
		{
			Shoot();
			waitForShot = false;
		}
		else
		{
			readyToShoot = true;
		}
	}

	Vector2 CalcForce()
	{
        float coeff = SingletonBehaviour<MoosemanMarker>.Instance.transform.localScale.x > 0 ? 1 : -1;

		// A full draw gives exactly maxForce, without the random scaling.
		if (elapsed >= bowstringTime)
		{
			return new Vector2(maxForce.x * coeff, maxForce.y);
		}

        var elapsedRatio = elapsed/bowstringTime;

        // With bowstringTime 1, elapsed 0.5, minForce.x 2 and maxForce.x 10, x is 6 times the
        // facing sign times a random factor between xForceRandomCoeff and 1.
        float x = Mathf.Lerp(minForce.x, maxForce.x, elapsedRatio) * coeff * UnityEngine.Random.Range(xForceRandomCoeff, 1);
		float y = Mathf.Lerp(minForce.y, maxForce.y, elapsedRatio) * UnityEngine.Random.Range(yForceRandomCoeff, 1);

		return new Vector2(x, y);
	}

	void Shoot(Vector2 force)
	{
	    // The offset is scaled by this object's scale, so it mirrors with facing.
	    Vector3 arrowPos = transform.position + new Vector3(posCorrection.x * transform.localScale.x, posCorrection.y * transform.localScale.y, 0);

	    GameObject arrow = Instantiate<GameObject>(arrowPrefab, arrowPos, Quaternion.identity);

		arrow.transform.SetParent(arrowContainer);
		arrow.transform.GetComponentInChildren<SpriteRenderer>().color = arrowColor;

		ClearPool(arrow);

		arrow.GetComponentInChildren<PeraArrow>().Shoot(force);
	}

	void ClearPool(GameObject arrow)
	{
		arrows.Enqueue(arrow);

		// With maxArrows 3, the fourth arrow destroys the first.
		if (arrows.Count > maxArrows)
		{
			Destroy(arrows.Dequeue());
		}
	}
}
