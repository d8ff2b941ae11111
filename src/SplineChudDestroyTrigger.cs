using UnityEngine;

/// <summary>
/// Kills a spline-walking chud when its force field is triggered, and keeps an inactive copy of the
/// chud's prototype so the scene can be restored when the player dies. On player death the live
/// prototype is destroyed and the copy is activated. The copy's own destroy trigger then clones
/// again and takes over the death subscription.
/// </summary>
public class SplineChudDestroyTrigger : TriggerForceFieldBehaviour
{
    public SplineWalker splineWalker;
    public Trail humanTrail;
    public Trail spiritTrail;
    public Animator animator;

    public GameObject prototype;
    public SplineChudSounds chudSounds;

    private GameObject clone;

    private bool deleting;

    private bool first = true;

    private void Start()
    {
        if (first && prototype != null)
        {
            Clone();
            MoosemanDeath.Instance.SubscribeAction(Reinstantiate);
        }
    }

    public void Clone()
    {
        first = false;
        // The copy is made in Start, then parked inactive under the prototype's parent with the
        // same name and pose.
        clone = Instantiate(prototype, prototype.transform.position, prototype.transform.rotation);
        clone.name = prototype.name;
        clone.transform.SetParent(prototype.transform.parent);
        clone.SetActive(false);
    }

    public void Reinstantiate()
    {
        DestroyChudImmediate();
    }

    public void DestroyChudImmediate()
    {
        Destroy(prototype);
        MoosemanDeath.Instance.UnsubscribeAction(Reinstantiate);
        clone.SetActive(true);

        SplineChudDestroyTrigger newDestroyerTrigger = clone.GetComponentInChildren<SplineChudDestroyTrigger>();
        newDestroyerTrigger.Clone();
        MoosemanDeath.Instance.SubscribeAction(newDestroyerTrigger.Reinstantiate);
    }

    protected override void TriggerAction(Collider2D other)
    {
        splineWalker.Stop();

        humanTrail.emit = false;
        spiritTrail.emit = false;

        animator.enabled = true;
        animator.SetTrigger("Dead");

        if (chudSounds != null)
        {
            chudSounds.StopSounds();
        }
        
    }
}
