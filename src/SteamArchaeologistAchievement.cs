/*
 * Subscribes to CollectibleManager's OnCollectibleGet while enabled; after each pickup it asks the
 * manager whether everything is collected and, if so, unlocks ACHIEVEMENT_15. The repeat calls are
 * harmless because GetAchievement skips achievements already unlocked.
 */
using System.Collections.Generic;
using UnityEngine;

public class SteamArchaeologistAchievement : MonoBehaviour
{

    private Dictionary<string, bool> requiredCollectibles = new Dictionary<string, bool>();

    void OnEnable()
    {
        SingletonBehaviour<CollectibleManager>.Instance.OnCollectibleGet += GotCollectible;
    }

    /// <summary>
    /// Pairs with OnEnable so a disabled component receives no events.
    /// </summary>
    void OnDisable()
    {
        SingletonBehaviour<CollectibleManager>.Instance.OnCollectibleGet -= GotCollectible;
    }

    void GotCollectible(string collectibleId)
    {
        if (SingletonBehaviour<CollectibleManager>.Instance.AllCollected())
        {
            SteamAchievements.GetAchievement(SteamAchievementNames.ACHIEVEMENT_15);
        }
    }
}
