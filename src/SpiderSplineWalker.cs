/*
 * Moves a transform along a Bezier spline in FixedUpdate, so Time.deltaTime there is the fixed
 * step. Progress grows by step/duration and is handled at the end by Once, Loop or ping-pong
 * rules. Reverse moves the curve's first control point to the current position and jumps progress
 * to 1. Stop freezes all further movement.
 */
using UnityEngine;

public class SpiderSplineWalker : MonoBehaviour {

    public SplineChudSounds sounds;
    public bool inverse = false;
    public BezierSpline spline;

    public float duration;

    public SplineWalkerMode mode;

    public Transform movingElement;

    float progress;

    bool goingForward = true;

    bool stopped = false;
    float targetProgress;
    Vector3 target;

    public void SetZeroPoint (Vector3 newZeroPoint)
    {
        spline.SetControlPoint(0, spline.transform.InverseTransformPoint(newZeroPoint));
    }

    public void Reverse()
    {
        var endPoint = spline.GetPoint(progress);
        SetZeroPoint(endPoint);
        progress = 1;
    }

    public void Stop()
    {
        stopped = true;
    }


    void FixedUpdate () {

        if (stopped)
            return;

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
                    // Ping-pong reflects the overshoot: progress 1.1 becomes 0.9 and the direction
                    // flips.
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

        // inverse samples the same curve end-to-start without changing the stepping logic.
        Vector3 position = spline.GetPoint(inverse ? (1-progress) : progress);
        movingElement.position = position;
    }
}
