/*
 * While aware, startles the moose the first time the hunter becomes visible; forceSleep stops
 * TurnOnAware from making it aware.
 */
using UnityEngine;

public class MooseAwareness : MonoBehaviour
{
    public Animator animator;
    public bool forceSleep;
    public AudioSource listeningSound;

    private bool aware = false;
    /// <summary>
    /// runOff is only ever set, so Update startles the moose at most once; calling RunAway
    /// directly, as MooseStartleTrigger does, bypasses it.
    /// </summary>
    private bool runOff = false;

    public void TurnOnAware()
    {
        if (forceSleep)
        {
            aware = false;
        } else
        {
            aware = true;
        }
    }

    public void TurnOffAware()
    {
        
        aware = false;
    }

    public void PlayListeningSound() {
        listeningSound.Play();
    }

    public void RunAway()
    {
        SingletonBehaviour<MoosePhysics>.Instance.Startle();
        animator.SetTrigger("Startled");
    }

    // Update is called once per frame
    void Update()
    {
        if (aware)
        {
            if (SingletonBehaviour<PeraHunter>.Instance.IsVisible() && !runOff)
            {
                runOff = true;
                RunAway();
            }
        }
    }
}
