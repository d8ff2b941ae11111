/*
 * Singleton creature that makes nearby hares run and then eats them. After the third meal it
 * reveals a collectible and starts the stop fade. Killing the mooseman zeroes its count and
 * re-arms its kill trigger.
 */
using UnityEngine;

public class Vorsa : SingletonBehaviour<Vorsa> {
    public VorsaKillTrigger killTrigger;

    public bool IsHungry;
    public float scareDistance;

    public GameObject collectible;

    public AudioFadeInOut sacrificeStart;
    public AudioFadeInOut sacrificeStop;

    private Animator animator;
    private int killCount;

    private void Start() {
        animator = GetComponent<Animator>();
    }

    public void StartHunger() {
        IsHungry = true;
    }

    public void ScareHares() {
        var hares = FindObjectsOfType<Hare>();
        foreach(var hare in hares) {
            if (hare.transform.localScale.x < 0) {
                hare.Flip();
            }
            // Only hares right of the vorsa's x minus scareDistance run. With the vorsa at x 10
            // and a distance of 4, that means hares beyond x 6.
            if(hare.transform.position.x > transform.position.x - scareDistance) {
                hare.Run(2);
            }
        }
        sacrificeStart.StartFade();
    }

    public void EatHare(GameObject hare) {
        hare.SetActive(false);
        animator.SetTrigger("Eat");
        killCount++;
        animator.SetInteger("KillCount", killCount);
        // The equality test fires once; later meals keep counting without repeating this.
        if (killCount == 3) {
            collectible.SetActive(true);
            sacrificeStop.StartFade();
        }
    }

    public void KillMooseman() {
        killCount = 0;
        animator.SetInteger("KillCount", killCount);
        MoosemanDeath.Instance.Reap();
        killTrigger.triggered = false;
    }
}
