/*
 * When triggered, enables the AudioSource on the ExploreMusicMarker that FindObjectOfType returns.
 */
using UnityEngine;

public class ExploreMusicPlayer : TriggerBehaviour {

	protected override void TriggerAction(){
		ExploreMusicMarker explMusMarker = FindObjectOfType<ExploreMusicMarker>();
		explMusMarker.GetComponent<AudioSource>().enabled = true;
	}
}
