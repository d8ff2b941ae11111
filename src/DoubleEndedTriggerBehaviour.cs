/*
 * Base for enter/exit zones: Unity's 2D trigger callbacks are filtered down to mooseman box
 * colliders or, when allowed, spirit-tagged non-mooseman colliders, then set entered and call the
 * virtual hooks that subclasses override. With anyMoosemanCollision set, any mooseman collider
 * also fires the AnyCollider hooks.
 */
using UnityEngine;

public class DoubleEndedTriggerBehaviour : MonoBehaviour
{
	public bool allowSpiritInteraction;
	public bool entered;
	public bool anyMoosemanCollision;
	/// <summary>
	/// Protected flag, cleared at the first qualifying exit.
	/// </summary>
	protected bool first = true;

	private bool IsMainCollider (Collider2D collider)
	{
		// Only BoxCollider2D counts as main, so other mooseman collider shapes never reach the
		// main hooks.
		if (collider is BoxCollider2D) {
			return true;
		} else {
			return false;
		}
	}
	
	private bool IsMoosemanCollision (Collider2D collider)
	{
		return MoosemanUtil.IsMooseman(collider) && IsMainCollider(collider);
	}

	private bool IsSpiritCollision (Collider2D other)
	{
		return !MoosemanUtil.IsMooseman(other) && allowSpiritInteraction && other.gameObject.CompareTag(Tags.SPIRIT);
	}

	private bool AnyMoosemanCollision (Collider2D collider)
	{
		return MoosemanUtil.IsMooseman(collider);
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		// Both blocks can run for the same collider: a mooseman box collider with
		// anyMoosemanCollision set fires both sets of hooks.
		if(AnyMoosemanCollision(other) && anyMoosemanCollision){
			entered = true;
			TriggerEnterActionAnyCollider();
		}
		
		if (IsMoosemanCollision(other) || IsSpiritCollision(other)) {
			entered = true;
			TriggerEnterAction ();
			// Both overloads run, the parameterless one first.
			TriggerEnterAction (other);
		}
	}

	private void OnTriggerExit2D (Collider2D other)
	{
		// An exit from any mooseman collider clears entered, even if the box collider is still
		// inside.
		if(AnyMoosemanCollision(other) && anyMoosemanCollision){
			entered = false;
			TriggerExitActionAnyCollider();
		}
		

		if (IsMoosemanCollision(other) || IsSpiritCollision(other)) {

			entered = false;
			TriggerExitAction();
			TriggerExitAction(other);

			if (first) {
				first = false;
			}
		}

	}

	protected virtual void TriggerEnterActionAnyCollider() {

	}
	
	protected virtual void TriggerExitActionAnyCollider() {

	}
	
	protected virtual void TriggerEnterAction() {

	}

	protected virtual void TriggerExitAction() {

	}

	protected virtual void TriggerEnterAction(Collider2D other) {

	}

	protected virtual void TriggerExitAction(Collider2D other) {

	}

}
