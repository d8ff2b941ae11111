/*
 * Moves a leg along a Bezier spline from its current position to the player and back.
 * InitializeAttack sets control point 0 to the leg and control point 6 to the player. On reaching
 * the end, Reverse swaps these points so the next pass runs back to the start. Reaching the end
 * again calls the manager's AttackStopped and halts the routine. ImmediateReverse sends the leg
 * back to its start from wherever it is.
 */
using UnityEngine;

public class SpiderAttackRoutine : MonoBehaviour
{
    public BezierSpline spline;

    public bool inverse;
    public float duration;

    public SplineWalkerMode mode;

    private float progress;

    private bool goingForward = true;

    public Transform movingElement;

    public SpiderAttackManager manager;

    public ParticleSystem smokeParticle;
    public AudioSource impact;
    public AudioSource swoosh;
    public AudioSource up;

    public bool snapToMooseman = false;

    private bool stopped = false;
    private bool reverse = false;

    private Vector3 target;
    private Vector3 initialPos;

    private void Start()
    {
        // The routine stays idle until InitializeAttack clears this flag.
        stopped = true;
    }
    
    public void InitializeAttack()
    {
        reverse = false;
        stopped = false;
        progress = 0;
        initialPos = movingElement.position;
        spline.SetControlPoint(0, initialPos);
        target = SingletonBehaviour<MoosemanMarker>.Instance.transform.position;
        spline.SetControlPoint(6, target);
        swoosh.Play();
    }

    void StopAttack()
    {
        manager.AttackStopped();
        stopped = true;
    }

    void Reverse()
    {
        PlayCollisionEffect(target);
        reverse = true;
        progress = 0;
        spline.SetControlPoint(6, initialPos);
        spline.SetControlPoint(0, target);
    }
    
    public void PlayCollisionEffect(Vector3 pos)
    {
        impact.Play();
        up.Play();
        SingletonBehaviour<CameraShake>.Instance.Shake(0.15f, 0.01f);
        PlayParticles(pos);
    }
    
    private void PlayParticles(Vector3 pos)
    {
        smokeParticle.transform.position = pos;
        smokeParticle.Play();
    }

    public void ImmediateReverse()
    {
        reverse = true;
        progress = 0;
        spline.SetControlPoint(6, initialPos);
        spline.SetControlPoint(0, movingElement.position);
    }

    private void FixedUpdate()
    {
        if(stopped)
        {
            return;
        }
        if (goingForward)
        {
            // Progress grows by 1/duration per second: Once clamps it at 1, Loop wraps it, and any
            // other mode bounces it back. With duration 0.5, one pass takes half a second.
            progress += Time.deltaTime / duration;
            if (progress > 1f)
            {
                if (mode == SplineWalkerMode.Once)
                {
                    progress = 1f;
                }
                else if (mode == SplineWalkerMode.Loop)
                {
                    progress -= 1f;
                }
                else
                {
                    progress = 2f - progress;
                    goingForward = false;
                }
            }
        }
        else
        {
            progress -= Time.deltaTime / duration;
            if (progress < 0f)
            {
                progress = -progress;
                goingForward = true;
            }
        }

        Vector3 position = spline.GetPoint(inverse ? 1 - progress : progress);
        movingElement.position = position;

        // Progress equals exactly 1 only when Once mode clamps it. Reverse sets progress to 0, so
        // the next check cannot also fire in the same step, and the stop happens only after the
        // return pass reaches 1.
        if(progress == 1f && !reverse)
        {
            Reverse();
        }

        if (progress == 1f && reverse)
        {
            StopAttack();
        }
    }
}
