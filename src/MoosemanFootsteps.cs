/*
 * Plays left and right footstep clips for the surface the player stands on. Start indexes the
 * Footsteps entries by lowercased tag. OnCollisionStay2D selects the entry matching the touched
 * object's tag, and RightFootSound and LeftFootSound play a random clip from it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class MoosemanFootsteps : SingletonBehaviour<MoosemanFootsteps>
{
	[Serializable]
	public class StepsSounds
	{
		[Range(0f, 1f)]
		public float Volume;
		public AudioClip[] Clips;
		public string Tag;
	}

    /// <summary>
    /// Keys are the Tag strings lowercased, as OnCollisionStay2D looks them up.
    /// </summary>
    Dictionary<string, StepsSounds> footstepsDictionary = new Dictionary<string, StepsSounds>();
    public StepsSounds[] Footsteps;
    StepsSounds currentSounds;
    string currentTag;

    private System.Random Rnd = new System.Random();
    private AudioSource AudioSrc;

    void Start()
	{
        AudioSrc = GetComponent<AudioSource>();

		if (Footsteps.Length > 0)
		{
			foreach (StepsSounds sounds in Footsteps)
			{
				// Dictionary.Add throws on tags that are equal once lowercased, so tags must be
				// unique ignoring case.
				footstepsDictionary.Add(sounds.Tag.ToLower(), sounds);
			}
		}
		else
		{
			Debug.LogError("No step sounds defined!");
		}
	}

    void PlayFootstepSound(bool isRightLeg)
    {
        if (!enabled) return;

        if (currentSounds == null)
			return;

        if (currentSounds.Clips.Length < 2)
        {
			Debug.LogError("No rightfoot sound");
			return;
        }

        int n;

        AudioClip[] clips = currentSounds.Clips;

        // Odd indices hold right-foot clips and even indices hold left-foot clips. With 5 clips,
        // Next(2) gives 0 or 1, so right picks 1 or 3 and left picks 0 or 2; index 4 is never
        // chosen.
        if(isRightLeg)   
            n = Rnd.Next(clips.Length / 2) * 2 + 1;
        else
            n = Rnd.Next(clips.Length / 2) * 2;

        AudioSrc.clip = clips[n];
        AudioSrc.Play();
    }

    public void RightFootSound()
	{
		PlayFootstepSound(true);
	}

    public void LeftFootSound()
    {
	    PlayFootstepSound(false);
    }

	public void SetFootstepsSound(string tag)
	{
		// The tag must be a lowercased key already in the dictionary, or the indexer throws.
		currentSounds = footstepsDictionary[tag];
		AudioSrc.volume = currentSounds.Volume;
	}

    void OnCollisionStay2D(Collision2D coll)
    {
        string tag = coll.gameObject.tag.ToLower();

		// An unknown tag leaves the previous surface's sounds in place, because currentTag is
		// updated only for known tags.
		if (!string.Equals(tag, currentTag) && footstepsDictionary.ContainsKey(tag))
		{
			SetFootstepsSound(tag);
			currentTag = tag;
		}
    }
}
