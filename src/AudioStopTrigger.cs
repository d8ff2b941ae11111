/*
 * Stops the assigned AudioSource when the trigger action runs.
 */
using UnityEngine;

public class AudioStopTrigger : TriggerBehaviour {
		public AudioSource audioSource;

		protected override void TriggerAction(){
			audioSource.Stop ();
		}
}
