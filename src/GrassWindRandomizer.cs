/*
 * Whenever the animator starts playing animationName, jumps once to a random point in that clip so
 * copies play out of phase. The randomized flag rearms once the clip stops playing.
 */
using UnityEngine;

public class GrassWindRandomizer : MonoBehaviour
{
    private Animator animator;
    public string animationName;
    
    private bool randomized;

	// Use this for initialization
	void Start ()
    {
        animator = GetComponent<Animator>();
    }

    public void RandomizeStartTime()
    {
        // Layer 0, with normalized time from 0 to 1 across the clip.
        animator.Play(animationName, 0, Random.Range(0f, 1f));
    }
	
	// Update is called once per frame
	void Update ()
    {
	    // The flag stops the clip from being re-randomized every frame while it plays.
	    if(MoosemanUtil.PlayingAnimationClip(animator, animationName) && !randomized)
        {
            randomized = true;
            RandomizeStartTime();
        }

        if(randomized && !MoosemanUtil.PlayingAnimationClip(animator, animationName))
        {
            randomized = false;
        }
	}
}
