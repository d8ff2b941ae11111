/*
 * Moves the player freely on both axes. FixedUpdate eases moveX and moveY toward -1, 0 or 1 by
 * input sign and sets the rigidbody velocity from them, adding a constant defaultMoveX drift.
 * Update bobs the camera's yOffset on a sine wave.
 */
using UnityEngine;

public class MoosemanKarsController : SingletonBehaviour<MoosemanKarsController>
{
	public float maxSpeedX = 8f;
	public float maxSpeedY = 8f;
	public float smoothTime = .3f;
	public Rigidbody2D rigidbody2D;
    public Animator animator;

    public float cameraSinSpeed;

    public float defaultMoveX;

    float yVelocity;
    float xVelocity;

    float moveX;
    float moveY;

    float canonicYOffset;

	void Start()
	{
		canonicYOffset = SingletonBehaviour<SmoothCamera2D>.Instance.yOffset;
	}

	public void Flip()
	{
		var scaler = transform.localScale;
		scaler.x *= -1;

		transform.localScale = scaler;
	}

	void FixedUpdate()
	{
		rigidbody2D.AddForce(Vector2.zero);

		if (!enabled) return;

	    var hAxisInput = InputManager.HorizontalAxisInput();

		if (hAxisInput > 0)
		{
			moveX = DampX(moveX, 1);
		}
		else if (hAxisInput < 0)
		{
			moveX = DampX(moveX, -1);
		}
		else
		{
			moveX = DampX(moveX, 0);
		}

	    var vAxisInput = InputManager.VerticalAxisInput();

        if (vAxisInput > 0)
        {
            moveY = DampY(moveY, 1);
        }
        else if (vAxisInput < 0)
        {
            moveY = DampY(moveY, -1);
        }
        else
        {
            moveY = DampY(moveY, 0);
        }

        // With moveX 0.5, defaultMoveX 0.25 and maxSpeedX 8, the x velocity is 6.
        rigidbody2D.velocity = new Vector2((moveX + defaultMoveX) * maxSpeedX, moveY * maxSpeedY);

        // The ±0.2 band keeps small drift from triggering a turn. Turn only sets an animator
        // trigger, so it repeats every step until localScale.x changes.
        if (transform.localScale.x > 0 && moveX < -0.2)
        {
            Turn();
        }

        if (transform.localScale.x < 0 && moveX > 0.2)
        {
            Turn();
        }

        animator.SetFloat("MoveX", moveX);
        animator.SetFloat("MoveY", moveY);
	}

    float oldDefaultSpeed;

    /// <summary>
    /// Calling this twice in a row saves 0, so StartDeafaultSpeed would then restore 0.
    /// </summary>
    public void StopDefaultSpped()
    {
        oldDefaultSpeed = defaultMoveX;
        defaultMoveX = 0;
    }

    public void StartDeafaultSpeed()
    {
        defaultMoveX = oldDefaultSpeed;
    }

    void Update()
    {
        // cameraSinSpeed sets the amplitude of the bob, and the period is 2π seconds.
        SingletonBehaviour<SmoothCamera2D>.Instance.yOffset = canonicYOffset + Mathf.Sin(Time.time) * cameraSinSpeed;
    }

    public void Turn()
    {
        animator.SetTrigger("Flip");
    }

	float DampY(float current, float target)
	{
		return Mathf.SmoothDamp(current, target, ref yVelocity, smoothTime);
	}

	float DampX(float current, float target)
	{
		return Mathf.SmoothDamp(current, target, ref xVelocity, smoothTime);
	}
}
