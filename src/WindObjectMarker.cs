/*
 * Fires the ToWind and FromWind animator triggers when StartWind and StopWind are called.
 */
using UnityEngine;

public class WindObjectMarker : MonoBehaviour {

	public Animator animator;


	public void StartWind() {
		animator.SetTrigger("ToWind");
	}

	public void StopWind() {
		animator.SetTrigger("FromWind");
	}
}
