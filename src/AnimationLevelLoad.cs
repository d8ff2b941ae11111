/*
 * Asks the LevelLoader singleton to load the configured level when LoadLevel is called.
 */
using UnityEngine;

public class AnimationLevelLoad : MonoBehaviour {

	public string levelName;

	public void LoadLevel() {
		SingletonBehaviour<LevelLoader>.Instance.LoadLevel (levelName);
	}
}
