/*
 * Counts enables across all instances; from the third onward, fires the Animator's Visible
 * trigger.
 */
using UnityEngine;

public class TitleVisibleEnforcer : MonoBehaviour {
	public static int enforce;

	void OnEnable() {
		if (enforce >= 2) {
			GetComponent<Animator> ().SetTrigger ("Visible");
		}
		enforce++;
	}

}
