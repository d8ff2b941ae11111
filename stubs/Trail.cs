// Stand-in for the sprite trail component used by SplineChudDestroyTrigger (humanTrail, spiritTrail):
// a plain component holding whether the trail still emits new segments. Nothing is drawn.
using UnityEngine;

public class Trail : MonoBehaviour
{
    public bool emit = true;
}
