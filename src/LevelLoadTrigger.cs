using UnityEngine;

public class LevelLoadTrigger : MonoBehaviour {

	public string levelName;

	public void LoadLevel() {
		SingletonBehaviour<LevelLoader>.Instance.LoadLevel (levelName);
	}
}
