/*
 * Unlocks achievementId through SteamAchievements when triggered, when SimonSaysSolved is called,
 * or on each enable if onEnable is set.
 */
using UnityEngine;

public class SteamAchievementTrigger : TriggerBehaviour
{
	public string achievementId;
	public bool onEnable;

	void OnEnable()
	{
		if (onEnable) {
			GetAchievement ();
		}
	}

	protected override void TriggerAction()
	{
		GetAchievement ();
	}

	void GetAchievement()
	{
		SteamAchievements.GetAchievement (achievementId);
	}

	public void SimonSaysSolved()
	{
		GetAchievement ();
	}
}
