/*
 * Base for ButtonMasher's completion callback; MashEnded does nothing unless a subclass overrides
 * it.
 */
using UnityEngine;

public class MasherEndSript : MonoBehaviour {

	public virtual void MashEnded () {
	}
}
