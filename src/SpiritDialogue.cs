using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpiritDialogue : MonoBehaviour {
    public Text text;
    public string[] lines;
    public float lineDuration = 3.0f;

    public void StartDialogue() {
        StartCoroutine(RunDialogue());
    }

    private IEnumerator RunDialogue() {
        text.gameObject.SetActive(true);
        foreach (string line in lines) {
            text.text = line;
            yield return new WaitForSeconds(lineDuration);
        }
        text.gameObject.SetActive(false);

        MoosemanUtil.EnableInput();
        // canEnter is cleared when the dialogue starts, and ExitSpiritWorld returns early without it.
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.canEnter = true;
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.ExitSpiritWorld();
    }
}
