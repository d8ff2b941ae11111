using System.Collections;
using UnityEngine;

public class LevelLoaderUI : SingletonBehaviour<LevelLoaderUI>
{
    public GameObject loadingScreen;

    public void StartLoad()
    {
        loadingScreen.SetActive(true);
    }

    public void StopLoad()
    {
        loadingScreen.SetActive(false);
    }

    public void StartFakeLoad(float seconds)
    {
        StartCoroutine(FakeLoad(seconds));
    }

    IEnumerator FakeLoad(float seconds)
    {
        StartLoad();
        yield return new WaitForSeconds(seconds);
        StopLoad();
    }
}
