using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// At start, switches the mixer to the named snapshot with a zero-second transition.
/// </summary>
public class MixerSetup : MonoBehaviour {
	public AudioMixer mixer;

	public string snapshotName = "Normal";

	void Start () {
		AudioMixerSnapshot snapshot = mixer.FindSnapshot (snapshotName);
		snapshot.TransitionTo (0f);
	}
}
