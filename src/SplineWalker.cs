using UnityEngine;

public class SplineWalker : MonoBehaviour {
    public BezierSpline spline;
    public float duration;
    public SplineWalkerMode mode;

    private float progress;
    private bool goingForward = true;
    private float delay;
    private bool stopped;

    public void Reverse() {
        goingForward = !goingForward;
    }

    public void SetDelay(float seconds) {
        delay = seconds;
    }

    public void Stop() {
        stopped = true;
    }

    void Update() {
        if (stopped) {
            return;
        }
        if (delay > 0f) {
            delay -= Time.deltaTime;
            return;
        }

        if (goingForward) {
            progress += Time.deltaTime / duration;
            if (progress > 1f) {
                if (mode == SplineWalkerMode.Once) {
                    progress = 1f;
                } else if (mode == SplineWalkerMode.Loop) {
                    progress -= 1f;
                } else {
                    progress = 2f - progress;
                    goingForward = false;
                }
            }
        } else {
            progress -= Time.deltaTime / duration;
            if (progress < 0f) {
                progress = -progress;
                goingForward = true;
            }
        }

        transform.position = spline.GetPoint(progress);
    }
}
