using System.Collections.Generic;
using UnityEngine;

public static class MoosemanUtil
{
    public static bool IsMooseman(Collider2D collider)
    {
        if (IsForceField(collider))
            return false;

        int layer = collider.gameObject.layer;
        if (layer == Layers.MOOSEMAN_HUMAN || layer == Layers.MOOSEMAN_SPIRIT)
            return true;

        MoosemanMarker marker = SingletonBehaviour<MoosemanMarker>.Instance;
        if (marker == null)
            return false;

        for (Transform t = collider.transform; t != null; t = t.parent)
        {
            if (t == marker.transform)
                return true;
        }
        return false;
    }

    public static bool IsMoosemanCollider(Collider2D collider)
    {
        return IsMooseman(collider);
    }

    public static bool IsForceField(Collider2D collider)
    {
        MoosemanForceFieldController controller = SingletonBehaviour<MoosemanForceFieldController>.Instance;
        if (controller == null)
            return false;

        foreach (Collider2D c in controller.colliders)
        {
            if (c == collider)
                return true;
        }
        return false;
    }

    public static void DisableInput()
    {
        SingletonBehaviour<InputManager>.Instance.DisableControls();
    }

    public static void EnableInput()
    {
        SingletonBehaviour<InputManager>.Instance.EnableControls();
    }

    public static bool PlayingAnimationClip(Animator animator, string name)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(name);
    }

    public static bool NearlyEquals(float a, float b, float epsilon)
    {
        return Mathf.Abs(a - b) < epsilon;
    }

    public static bool NearlyEquals(Vector3 a, Vector3 b, float epsilon)
    {
        return (a - b).magnitude < epsilon;
    }

    /// <summary>
    /// Walks the whole hierarchy, inactive children included, starting with the object itself.
    /// </summary>
    public static void GetComponentsInChildrenRecursive<T>(GameObject obj, List<T> result) where T : Component
    {
        T component = obj.GetComponent<T>();
        if (component != null)
            result.Add(component);

        foreach (Transform child in obj.transform)
        {
            GetComponentsInChildrenRecursive(child.gameObject, result);
        }
    }

    public static void PlayAllChildParticles(GameObject obj)
    {
        List<ParticleSystem> particles = new List<ParticleSystem>();
        GetComponentsInChildrenRecursive(obj, particles);
        foreach (ParticleSystem particle in particles)
        {
            particle.Play();
        }
    }

    /// <summary>
    /// The player's animators use the same "ToWind" and "FromWind" triggers as WindObjectMarker.
    /// </summary>
    public static void StartWind()
    {
        MoosemanAnimationUtility.SetTrigger(SingletonBehaviour<MoosmanController>.Instance.animators, "ToWind");
    }

    public static void StopWind()
    {
        MoosemanAnimationUtility.SetTrigger(SingletonBehaviour<MoosmanController>.Instance.animators, "FromWind");
    }
}
