/*
 * Starts the AudioSource on trigger, skipping Play when it is already playing.
 */
using UnityEngine;

public class AudioPlayerTrigger : TriggerBehaviour {
		public AudioSource audioSource;

		protected override void TriggerAction(){
			if(!audioSource.isPlaying){
				audioSource.Play ();
			}
		}
}
