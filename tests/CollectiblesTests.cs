/*
 * Tests collectibles and Steam achievements. CollectibleManager raises OnCollectibleGet for each
 * item, achievement components unlock when their sets are complete, collected ids survive a save
 * and a scene reload, and a ride collection completes as the player passes its pieces. The
 * constructor points persistence at a temporary folder, marks Steam as initialized and clears
 * stored achievements; Dispose clears the flag before the base cleanup.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CollectiblesTests : World, System.IDisposable
{
    public CollectiblesTests()
    {
        EngineHost.PersistentDataPath = System.IO.Directory.CreateTempSubdirectory().FullName;
        SteamManager.Initialized = true;
        SteamAchievements.ClearAchievemets();
    }

    /// <summary>
    /// new hides World's Dispose. Because the class lists IDisposable again, IDisposable.Dispose
    /// maps to this method.
    /// </summary>
    public new void Dispose()
    {
        SteamManager.Initialized = false;
        base.Dispose();
    }

    static readonly Vector3 O = Vector3.zero;
    static CollectibleManager Manager => SingletonBehaviour<CollectibleManager>.Instance;

    [Fact]
    public void CollectingRaisesSurvivesReloadAndUnlocks()
    {
        EngineHost.RegisterScene("cave", 2, () =>
        {
            Make<SteamBoneCollectorAchievement>(O).collectibles = new[] { "a", "b" };
            Make<SteamArchaeologistAchievement>(O);
            Make("system", O, typeof(CollectibleManager), typeof(DataPersistence), typeof(SteamAchievements))
                .GetComponent<CollectibleManager>().collectibleIds = new[] { "a", "b", "c" };
        });
        SceneManager.LoadScene("cave");
        EngineHost.Step(1);
        var got = new System.Collections.Generic.List<string>();
        Manager.OnCollectibleGet += got.Add;
        Manager.Collect("a");
        // One of the two listed bones is not enough for the collector achievement.
        Assert.Empty(SteamUserStats.StoredAchievements);
        Manager.Collect("b");
        Assert.Equal(new[] { "a", "b" }, got);
        // Collecting both listed bones unlocks ACHIEVEMENT_6.
        Assert.Equal(new[] { "ACHIEVEMENT_6" }, SteamUserStats.StoredAchievements);
        SingletonBehaviour<DataPersistence>.Instance.SaveCollectibles();

        SceneManager.LoadScene("cave");
        EngineHost.Step(1);
        // The saved ids come back after the reload.
        Assert.Equal(new[] { "a", "b" }, Manager.GetCollected());
        Manager.Collect("c");
        Assert.True(Manager.AllCollected());
        // Collecting c completes all three ids and adds ACHIEVEMENT_15.
        Assert.Contains("ACHIEVEMENT_15", SteamUserStats.StoredAchievements);
    }

    [Fact]
    public void RideCollectionCompletesAndTriggerUnlocksWhenPassed()
    {
        var col = Make<VoipelCollection>(O);
        col.collectedColor = Color.red;
        col.collectibles = new[] { Make<SpriteRenderer>(O), Make<SpriteRenderer>(O) };
        col.dialogueStarter = Make("d", O);
        col.dialogueStarter.SetActive(false);
        col.regularAnimationTrigger = Make("r", O);
        for (int i = 0; i < 2; i++)
        {
            var c = Zone<VoipelCollectible>(new Vector3(3 + 3 * i, 0, 0));
            // The ids run 1 then 0, so the pieces are reached in reverse id order.
            c.id = 1 - i;
            c.collection = col;
        }
        Zone<SteamAchievementTrigger>(new Vector3(2, 0, 0)).achievementId = "ACHIEVEMENT_2";
        Player(O).GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        EngineHost.Step(40);
        Assert.All(col.collectibles, s => Assert.Equal(Color.red, s.color));
        Assert.True(col.dialogueStarter.activeSelf);
        // Only the achievement zone's own id is stored.
        Assert.Equal(new[] { "ACHIEVEMENT_2" }, SteamUserStats.StoredAchievements);
    }
}
