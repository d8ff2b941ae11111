using UnityEngine;

/// <summary>
/// The pause menu: while enabled, Escape pauses the game and shows the panel; Escape again resumes.
/// </summary>
public class ESCMenu : MonoBehaviour
{
    public GameObject panel;

    bool paused;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            paused = !paused;
            Time.timeScale = paused ? 0f : 1f;
            panel.SetActive(paused);
        }
    }
}
