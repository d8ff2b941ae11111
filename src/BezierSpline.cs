using UnityEngine;

public class BezierSpline : MonoBehaviour {
    public Vector3[] points;

    private int CurveCount {
        get {
            return (points.Length - 1) / 3;
        }
    }

    public void SetControlPoint(int index, Vector3 point) {
        points[index] = point;
    }

    public Vector3 GetPoint(float t) {
        int i;
        if (t >= 1f) {
            t = 1f;
            i = points.Length - 4;
        } else {
            t = Mathf.Clamp01(t) * CurveCount;
            i = (int)t;
            t -= i;
            i *= 3;
        }
        return transform.TransformPoint(GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], t));
    }

    private static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t) {
        float u = 1f - t;
        return u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
    }
}
