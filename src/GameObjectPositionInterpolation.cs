/*
 * Moves target in a straight line from start to end over duration seconds. After that it destroys
 * this object, stops or starts again, depending on deleteOnFinish and repeat.
 */
using UnityEngine;

public class GameObjectPositionInterpolation : MonoBehaviour
{
    public Transform start;
    public Transform end;
    public Transform target;
    public float duration;

    public bool repeat = true;
    public bool deleteOnFinish;
    private float elapsed;
    void Update()
    {
        elapsed += Time.deltaTime;

        float interpolationPhase = elapsed / duration;

        // deleteOnFinish is checked before repeat and wins over it.
        if (interpolationPhase >= 1 && deleteOnFinish) {
            Destroy(gameObject);
            return;
        }

        if (interpolationPhase >= 1 && !repeat) {
            return;
        }


        // Vector3.Lerp clamps a phase over 1, so the finishing frame of a repeat lands exactly on
        // end before the reset.
        target.position = Vector3.Lerp(start.position, end.position, interpolationPhase);

        if (interpolationPhase >= 1 && repeat) {
            ResetInterpolation();
        }
    }

    public void ResetInterpolation() {
        elapsed = 0;
    }

}
