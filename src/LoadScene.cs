/*
 * Loads sceneName at once, or if delay is set, after time seconds, on Escape, or on mouse release
 * unless disableClick.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{

	public string sceneName;
	public bool delay;
	public float time;
	public bool disableClick;

	float elapsed;

	void Load()
	{
		Application.LoadLevel (sceneName);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (!delay || elapsed >= time || Input.GetKey (KeyCode.Escape) || Input.GetMouseButtonUp(0) && !disableClick) {
			Load ();
		}
	}
}
