/*
 * At Start, when Steam is initialized, it registers a stats callback and requests the current
 * user's stats, and the callback stores success in a static flag. The static helpers reset all
 * stats or unlock achievements, and each does nothing unless SteamManager.Initialized is set.
 */
using UnityEngine;
using Steamworks;

public class SteamAchievements: MonoBehaviour {
	/// <summary>
	/// Holds the Callback reference so the registration lasts as long as this component.
	/// </summary>
	protected Callback<UserStatsReceived_t> userStats;

	private CSteamID steamId;
	private static bool steamStatsRecieved;

	void Start() {
		if (SteamManager.Initialized) {
			userStats = Callback<UserStatsReceived_t>.Create(OnUserStatsRecieved);
			steamId = SteamUser.GetSteamID();
			SteamUserStats.RequestUserStats(steamId);
		}
	}

	void OnUserStatsRecieved(UserStatsReceived_t pCallback) {
		// Only k_EResultFail counts as failure; any other result sets the flag true.
		if (pCallback.m_eResult == EResult.k_EResultFail) {
			Debug.Log("No stats for steamId: " + steamId.m_SteamID);
			steamStatsRecieved = false;
		} else {
			steamStatsRecieved = true;
		}
	}

	public static void ClearAchievemets() {
		if (SteamManager.Initialized) {
			// Passing true also clears achievements, and StoreStats sends the reset to Steam.
			SteamUserStats.ResetAllStats (true);
			SteamUserStats.StoreStats ();
		}
	}

	public static void GetAchievement(string pchName) {
		if(SteamManager.Initialized) {
			bool isAchived;
			SteamUserStats.GetAchievement (pchName, out isAchived);

			// Unlocks and uploads only when not yet achieved, avoiding redundant StoreStats calls.
			if (!isAchived) {
				SteamUserStats.SetAchievement (pchName);
				SteamUserStats.StoreStats ();
			}
		}
	}
}
