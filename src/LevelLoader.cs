/*
 * Loads scenes asynchronously behind the loading UI. The callback is kept in a static field so it
 * survives the scene change; the LevelLoader that becomes enabled in the new scene runs it once
 * and then clears it.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelLoader : SingletonBehaviour<LevelLoader>
{
    static Action loadedAction;

    AsyncOperation async;
    string levelName;

    void OnEnable()
    {
        if (loadedAction != null) {
            loadedAction();
        }
        loadedAction = null;
    }

    public void LoadLevel(string levelName, Action loadedAction)
    {
        SingletonBehaviour<LevelLoaderUI>.Instance.StartLoad();

        this.levelName = levelName;
        LevelLoader.loadedAction = loadedAction;
        StartCoroutine(LoadLevelAsync());
    }

	public void LoadLevel(string levelName)
	{
		LoadLevel (levelName, null);
	}

	void LoadLevelSync()
	{
		SceneManager.LoadScene(levelName);
	}
	
	IEnumerator LoadLevelAsync()
	{
		async = SceneManager.LoadSceneAsync(levelName);
		async.allowSceneActivation = false;
		// With activation held off, Unity stops progress at 0.9, so this loop waits until only
		// activation is left.
		while (async.progress < 0.9f) {
			yield return null;
		}
        SingletonBehaviour<LevelLoaderUI>.Instance.StopLoad();
        async.allowSceneActivation = true;
	}
}
