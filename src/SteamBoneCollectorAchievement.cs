	/*
	 * Tracks the IDs listed in collectibles and marks each one as it is collected. Once all are
	 * marked, it unlocks ACHIEVEMENT_6 and disables itself, and that OnDisable unsubscribes from
	 * further events.
	 */
	using System.Collections.Generic;
	using UnityEngine;

	public class SteamBoneCollectorAchievement : MonoBehaviour {

		public string[] collectibles;
		private Dictionary<string, bool> requiredCollectibles;

		/// <summary>
		/// Duplicate IDs in collectibles make Dictionary.Add throw an ArgumentException.
		/// </summary>
		private void FillDict() {
			requiredCollectibles = new Dictionary<string, bool>();
			foreach (var collectible in collectibles) {
				requiredCollectibles.Add(collectible, false);
			}
		}

	void OnEnable() {
		SingletonBehaviour<CollectibleManager>.Instance.OnCollectibleGet += GotCollectible;
	}

	void OnDisable() {
		// Skips unsubscribing when the manager is already gone, e.g. during teardown.
		if (SingletonBehaviour<CollectibleManager>.Instance != null) {
			SingletonBehaviour<CollectibleManager>.Instance.OnCollectibleGet -= GotCollectible;
		}
	}

	/// <summary>
	/// An empty collectibles list counts as complete.
	/// </summary>
	private bool AllCollected() {
		foreach (var key in requiredCollectibles.Keys) {
			if (!requiredCollectibles[key]) {
				return false;
			}
		}

		return true;
	}

	void GotCollectible(string collectibleId) {
		// Built lazily on the first event, after the Inspector list is in place.
		if (requiredCollectibles == null) {
			FillDict();
		}

		// IDs that aren't listed are ignored.
		if (requiredCollectibles.ContainsKey(collectibleId)) {
			requiredCollectibles[collectibleId] = true;
		}

		if (AllCollected()) {
			SteamAchievements.GetAchievement(SteamAchievementNames.ACHIEVEMENT_6);
			enabled = false;
		}
	}
}
