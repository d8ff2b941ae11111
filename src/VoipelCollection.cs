/*
 * Counts collected pickups and tints each one's sprite. When the count reaches the number of
 * sprites, the regular animation trigger is swapped for a dialogue starter. DialogueFinish later
 * resumes movement and shows the final collectible.
 */
using UnityEngine;

public class VoipelCollection : MonoBehaviour {
    public Color collectedColor;
    public SpriteRenderer[] collectibles;
    public Animator voipelAnimator;
    public GameObject dialogueStarter;
    public GameObject regularAnimationTrigger;
    public GameObject finishCollectible;

    private int collected;

    public void CollectCollectible(int id) {
        collectibles[id].color = collectedColor;
        // Every call counts, even one with a repeated id.
        collected++;
        if(collected == collectibles.Length) {
            AllCollected();
        }
    }

    private void AllCollected() {
        regularAnimationTrigger.SetActive(false);
        dialogueStarter.SetActive(true);
    }

    public void DialogueFinish() {
        MoosemanKarsController.Instance.StartDeafaultSpeed();
        voipelAnimator.SetTrigger("DialogueFinish");
        dialogueStarter.SetActive(false);
        finishCollectible.SetActive(true);
    }
}
