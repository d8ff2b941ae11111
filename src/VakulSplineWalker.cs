using UnityEngine;

/// <summary>
/// Moves a target transform along a Bezier spline each frame. Progress advances by
/// Time.deltaTime/duration, with Once, Loop or ping-pong handling at the ends. Control point 0 is
/// re-anchored to the target's current position when enabled and on SnapToTarget, so a walk starts
/// where the target stands. In PingPong mode each direction change also plays the creature's turn
/// animation.
/// </summary>
public class VakulSplineWalker : MonoBehaviour {

	public BezierSpline spline;
    public Transform target;

    public float duration;

    public bool lookForward;

    public SplineWalkerMode mode;

    float progress;

    bool goingForward = true;


    private void OnEnable()
    {
        SetZeroPoint(target.position);
    }

    public void SnapToTarget()
    {
        SetZeroPoint(target.position);
    }

    public void ResetWalk()
    {
        progress = 0;
    }

    void Update () {

        if (goingForward)
        {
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
                    // An overshoot to 1.05 reflects to 0.95. Any mode other than Once and Loop
                    // reflects here, but only PingPong turns the creature.
                    progress = 2f - progress;
                    goingForward = false;

                    if(mode == SplineWalkerMode.PingPong)
                    {
                        Vakul.Instance.Turn();
                    }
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

                if (mode == SplineWalkerMode.PingPong)
                {
                    Vakul.Instance.Turn();
                }
            }
        }

        Vector3 position = spline.GetPoint(progress);
        Vector3 lastPosition = target.position;
        target.position = position;

        if (lookForward)
        {
            // Heading is taken from the target's new position towards its previous one, as
            // WolfSplineAttack does, not from the curve's tangent.
            Vector3 direction = lastPosition - target.position;
            // Atan2 of the backward step gives the angle in degrees. Moving right yields direction
            // (-1, 0), so the angle is 180.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            target.rotation = Quaternion.Euler(0f, 0f, angle);
        }
    }

    public void SetZeroPoint(Vector3 newZeroPoint)
    {
        spline.SetControlPoint(0, spline.transform.InverseTransformPoint(newZeroPoint));
    }
}
