/*
 * Handles a wolf hit by an arrow. A collider named ArrowTrigger removes the arrow and the wolf's
 * triggers, plays Dead and stops the wolf's walking.
 */
using UnityEngine;

public class WolfShot : MonoBehaviour {
    public Animator animator;
    public TriggerBehaviour walkTrigger;
    public TriggerBehaviour jumpTrigger;
    public TriggerBehaviour missedTrigger;
    public TriggerBehaviour deathTrigger;
    public WolfWalk wolfWalk;

    private void Shot(float coeff) {
        // Destroy on a component removes only that component, while the missed trigger loses its
        // whole object.
        Destroy(walkTrigger);
        Destroy(jumpTrigger);
        Destroy(deathTrigger);
        animator.SetTrigger("Dead");
        // Destruction waits until the end of the frame, so the rest of Shot still runs.
        Destroy(gameObject);

        if(missedTrigger != null) {
            Destroy(missedTrigger.gameObject);
        }

        wolfWalk.Stop();
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.name != "ArrowTrigger") {
            return;
        }
        Destroy(other.transform.parent.parent.gameObject);
        float coeff = GetDirectionCoeff();
        Shot(coeff);
    }

    private float GetDirectionCoeff() {
        return wolfWalk.transform.position.x > MoosemanMarker.Instance.transform.position.x ? 1 : -1;
    }
}
