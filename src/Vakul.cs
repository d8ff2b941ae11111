using UnityEngine;

/// <summary>
/// Controls a hunting creature: its animator triggers, swim sound, facing and the spline walker
/// that moves it. Walks and patrols go through StartSplineMovemant. When the creature spots the
/// player while huntsMooseman is set, it bends an attack curve to just below the player. After
/// huntTime seconds it kills the player, resets teleport triggers and trees, and teleports home.
/// </summary>
public class Vakul : SingletonBehaviour<Vakul>
{
    public Animator animator;
    public AudioSource spottedSound;
    public AudioSource swimSound;
    public VakulSplineWalker usw;
    public BezierSpline attackSpline;

    public float huntTime = 1.0f;

    private static string START_SWIM = "StartSwim";
    private static string STOP_SWIM = "StopSwim";

    public bool huntsMooseman;

    public Transform initialPosition;

    private float elapsed;
    private bool deathWalk;

    public void StartSwim()
    {
        animator.SetTrigger(START_SWIM);
        swimSound.Play();
    }

    public void StopSwim()
    {
        animator.SetTrigger(STOP_SWIM);
        swimSound.Stop();
    }

    public void ImmediateAwake()
    {
        animator.SetTrigger("ImmediateWakeUp");
    }

    public void Flip()
    {
        Vector3 scaler = transform.localScale;
        scaler.x *= -1;
        transform.localScale = scaler;
    }

    public void Turn()
    {
        animator.SetTrigger(AnimationNames.TURN);
    }

    public void SetXScale(int xScale)
    {
        Vector3 scaler = transform.localScale;
        scaler.x = xScale;
        transform.localScale = scaler;
    }

    public void ResetRotation()
    {
        transform.rotation = Quaternion.identity;
    }

    public void VakulPositionTeleport(Vector3 pos)
    {
        usw.enabled = false;

        ResetRotation();
        transform.position = pos;
        // Teleporting re-arms hunting, so SpottedMooseman can start an attack again after a reset.
        huntsMooseman = true;
        StartSwim();
        ImmediateAwake();
    }

    public void TotalReset()
    {
        VakulPositionTeleport(initialPosition.position);
    }

    public void Teleprot(Vector3 position)
    {
        transform.position = position;
    }


    void StartSplineMovemant(BezierSpline spline, float duration, SplineWalkerMode mode)
    {
        // Order matters. Mode and progress are set first, then the spline is assigned before
        // SnapToTarget rewrites that spline's control point 0 to the walker's target position.
        usw.enabled = true;
        usw.mode = mode;
        usw.ResetWalk();
        usw.spline = spline;
        usw.SnapToTarget();
        usw.duration = duration;
    }

    public void StarUSWWalk(BezierSpline spline, float duration)
    {
        StartSplineMovemant(spline, duration, SplineWalkerMode.Once);
    }

    public void StartUSPatrol(BezierSpline spline, float duration)
    {
        StartSplineMovemant(spline, duration, SplineWalkerMode.PingPong);
    }

    public void SpottedMooseman()
    {
        // huntsMooseman guards against repeat sightings, so only the first one starts an attack.
        // It is cleared right after.
        if (huntsMooseman == false)
        {
            return;
        }

        huntsMooseman = false;

        elapsed = 0;

        deathWalk = true;
        animator.SetTrigger("Attack");
        spottedSound.Play();
        // Point 3 is placed 2 units below the player marker, and points 1 and 2 keep their
        // authored positions. Point 0 is set here and then re-anchored by SnapToTarget. The walk
        // lasts huntTime, the same span the kill timer counts.
        SetAttackSplinePoint(0, transform.position);

        Vector3 endpoint = MoosemanMarker.Instance.transform.position;

        endpoint.y -= 2;
        SetAttackSplinePoint(3, endpoint);




        StarUSWWalk(attackSpline, huntTime);
    }

    public void SetAttackSplinePoint(int id, Vector3 newPoint)
    {
        attackSpline.SetControlPoint(id, attackSpline.transform.InverseTransformPoint(newPoint));
    }

    private void Update()
    {

        if (deathWalk)
        {
            elapsed += Time.deltaTime;
            // Once the attack time runs out, the death is applied. Every VakulTeleportBase in the
            // scene is un-triggered and every VakulTreeTurner reset, so they can act again, and
            // then the creature returns to its start.
            if (elapsed >= huntTime)
            {
                MoosemanDeath.Instance.Reap();
                VakulTeleportBase[] triggers = FindObjectsOfType(typeof(VakulTeleportBase)) as VakulTeleportBase[];
                foreach (VakulTeleportBase trigger in triggers)
                {
                    trigger.triggered = false;
                }

                VakulTreeTurner[] trees = FindObjectsOfType(typeof(VakulTreeTurner)) as VakulTreeTurner[];
                foreach (VakulTreeTurner tree in trees)
                {
                    tree.ResetTurner();
                }

                deathWalk = false;
                TotalReset();
            }
        }
    }
}
