/*
 * Recycles Ort objects. PopOrt reactivates a queued one, or instantiates the prototype when the
 * queue is empty. PutOrt deactivates and queues one and reports it to the single subscriber. Any
 * collider carrying OrtSlowWalker that enters this object's trigger has its root pooled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OrtSlowWalkerPool : MonoBehaviour {
    public GameObject prototype;

    private Queue<GameObject> pool = new Queue<GameObject>();
    private System.Action<GameObject> poolingAction;

    public GameObject PopOrt() {
        GameObject ort = null;
        if (pool.Count == 0) {
            ort = Instantiate(prototype);
        } else {
            ort = pool.Dequeue();
            // Only reused objects are reactivated here; fresh instances keep the prototype's
            // active state.
            ort.SetActive(true);
        }
        
        return ort;
    }

    public void PutOrt(GameObject ort) {
        ort.SetActive(false);
        pool.Enqueue(ort);
        if (poolingAction != null) {
            poolingAction(ort);
        }
    }

    public void SubscribeOnPooling(System.Action<GameObject> action) {
        // Replaces any earlier subscriber rather than adding to it, so only the last caller is
        // notified.
        poolingAction = action;
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (IsOrt(other)) {
            var ortSlowWalker = other.gameObject.GetComponent<OrtSlowWalker>();
            PutOrt(ortSlowWalker.root);
        }
    }

    private bool IsOrt(Collider2D other) {
        return other.gameObject.GetComponent<OrtSlowWalker>() != null;
    }
}
