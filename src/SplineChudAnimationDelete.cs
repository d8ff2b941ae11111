using UnityEngine;

/// <summary>
/// Holds a reference to a spline chud destroy trigger and exposes a DeleteChud method.
/// </summary>
public class SplineChudAnimationDelete : MonoBehaviour
{
    public SplineChudDestroyTrigger splineChudDestroyTrigger;

    public void DeleteChud()
    {
    }
}
