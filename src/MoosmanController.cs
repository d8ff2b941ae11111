/*
 * Walks the grounded player left and right. FixedUpdate turns horizontal input into a move of -1,
 * 0 or 1, sets the x velocity, pushes back on slopes and flips every listed animator to face the
 * move. Grounding comes from collisions with objects whose tags are in collisionTags. While
 * airborne, the step returns early and, after fallDelay, sets the Fall trigger. FlipAxis, OnlyBack
 * and the Regular methods change how input maps to move.
 */
using UnityEngine;
using System;

public class MoosmanController : SingletonBehaviour<MoosmanController>
{
	public float maxSpeed = 10f;					// The fastest the player can travel in the x axis.
	public float slopeFriction = 2f;				// How much the player slides down slopes
	public CircleCollider2D feetCollider;

	public float fallDelay;

	public LayerMask slopeCorrectionMask;

	public string[] collisionTags;

    public bool disableFall;

	public bool forceFieldEnabled;

	public Animator[] animators;

	Rigidbody2D rigidbody2D;

	bool facingRight = true;
    float coeff;
    /// <summary>
    /// 0 means normal control. Any other value replaces every non-zero move, so after OnlyBack any
    /// input becomes -1.
    /// </summary>
    int lockControl;

    float previousInput;

    bool resetNeeded;

    bool grounded;
    int move;

    float elapsed;

	System.Collections.Generic.HashSet<string> tagHash;

	void Start()
	{
		tagHash = new System.Collections.Generic.HashSet<string>();

	    foreach(var tag in collisionTags)
	    {
		    // Tags are lowercased here and at lookup, so tag matching ignores case.
		    tagHash.Add(tag.ToLower());
	    }

	    rigidbody2D = GetComponent<Rigidbody2D>();

		MoosemanAnimationUtility.SetInteger(animators, "Facing", (int) transform.localScale.x);
        coeff = 1;
        lockControl = 0;
	}

    void TurnOn()
    {
        enabled = true;
    }

    void TurnOff()
    {
        enabled = false;
    }

    public void Stop()
    {
        rigidbody2D.velocity = Vector2.zero;
    }

    public void FlipAxis()
    {
        coeff *= -1;
    }

    public void OnlyBack()
    {
        lockControl = -1;
    }

    public void RegularWithDelay()
    {
        resetNeeded = true;
    }

    public void RegularImmediate()
    {
        coeff = 1;
        lockControl = 0;
    }

    public float CurrentMove()
    {
        // important: move class field equals 0, 1 or -1
        return move;
    }

	void FixedUpdate() 
	{
		rigidbody2D.AddForce(Vector2.zero);
		if (!enabled) return;

        // Airborne steps skip input entirely, so move and CurrentMove keep their last grounded
        // value.
        if (!grounded && !disableFall)
        {
            elapsed += Time.deltaTime;

            if (elapsed > fallDelay)
            {
	            MoosemanAnimationUtility.SetTrigger(animators, "Fall");
            }
            
            return;
        }

        float axisInput = InputManager.HorizontalAxisInput();

	    float input = coeff * axisInput;

		move = 0;

        if (input > 0)
        {
            move = 1;
        }
		else if (input < 0)
		{
		    move = -1;
		}


        if (lockControl != 0 && move != 0)
        {
            move = lockControl;
        }

        // With no input, or while forceFieldEnabled is true, the x velocity is left to the physics
        // engine.
        if(move != 0 && !forceFieldEnabled)
		{
		    rigidbody2D.velocity = new Vector2(move*maxSpeed, rigidbody2D.velocity.y);
		}

		NormalizeSlope();

	    Turn(move);

        // A delayed reset waits until the input changes sign or drops to zero. If the stick is
        // held when RegularWithDelay is called, the altered controls stay until it is released or
        // reversed.
        if (Mathf.Sign(input) != Mathf.Sign(previousInput) || input == 0)
        {
            if (resetNeeded)
            {
                resetNeeded = false;
                RegularImmediate();
            }
        }

        previousInput = input;
	}

	public void Turn(int move)
	{
	    bool isTurning = false;

		if (move > 0 && !facingRight)
        {
            Flip();
            isTurning = true;
        }

        else if(move < 0 && facingRight)
	    {
            Flip();
            isTurning = true;
        }

        ConfigureAnimation(isTurning);
	}

	void OnCollisionStay2D(Collision2D coll)
	{
		if (enabled && tagHash.Contains(coll.gameObject.tag.ToLower()))
		{
            if (InFallState())
		        MoosemanAnimationUtility.SetTrigger(animators, "ToIdle");

		    grounded = true;
		    elapsed = 0;
		}
	}

	bool InFallState()
	{
		// Only the first animator's base layer is checked.
		return animators[0].GetCurrentAnimatorStateInfo(0).IsName("mooseman_fall");
	}

	/// <summary>
	/// Leaving any collider clears grounded. The next OnCollisionStay2D with a remaining ground
	/// collider sets it again.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll)
	{
        grounded = false;
        elapsed = 0;
	}

	void NormalizeSlope()
	{
		// If the player is grounded...
		if (grounded)
		{
			// Cache the center of the player's collider.
			Vector3 centerPos = feetCollider.bounds.center;

			// Casts 1 unit below the feet centre. With a normal x of 0.3 and slopeFriction 2, 0.6
			// is subtracted from the x velocity each physics step.
			RaycastHit2D hit = Physics2D.Raycast(centerPos, Vector2.down * 2, 1f, slopeCorrectionMask);
			Debug.DrawRay(centerPos, Vector2.down, Color.cyan);

			if (hit.collider != null)
			{
				// If the slope exceeds 0.1f on the X axis, apply friction.
				if (Mathf.Abs(hit.normal.x) > 0.1f)
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x - hit.normal.x * slopeFriction, rigidbody2D.velocity.y);
				}
			}
		}
	}

	void ConfigureAnimation(bool turn)
	{
        if (turn)
        {
			MoosemanAnimationUtility.SetTrigger(animators, "TurnIdle");
			MoosemanAnimationUtility.SetBool(animators, "IsTurning", true);
        }

        if (forceFieldEnabled)
        {
	        MoosemanAnimationUtility.SetFloat(animators, "Velocity", 0);
	        MoosemanAnimationUtility.SetFloat(animators, AnimationParameterNames.SPEED, 0);
        }
        else
        {
	        MoosemanAnimationUtility.SetFloat(animators, "Velocity", Mathf.Abs(rigidbody2D.velocity.x));
	        MoosemanAnimationUtility.SetFloat(animators, AnimationParameterNames.SPEED, Mathf.Abs(move));
        }
	}


	void Flip ()
	{
		facingRight = !facingRight;

		for(int i = 0; i < animators.Length; ++i)
		{
			Vector3 localScale = animators[i].transform.localScale;
			localScale.x *= -1;
			animators[i].transform.localScale = localScale;

			// Facing is each animator's x scale cast to int, so it follows that scale's sign.
			animators[i].SetInteger("Facing", (int)localScale.x);
		}
	}
}
