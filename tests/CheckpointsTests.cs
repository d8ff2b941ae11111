/*
 * Tests DataPersistence save and load with spawn points and checkpoints, writing into a fresh
 * temporary folder set as the persistent data path. Sys builds the loader UI with a hidden loading
 * screen, plus LevelLoader and DataPersistence. Level adds collectible and spawn point managers, a
 * marked player with MoosemanDeath, and spawn points 1 and 2 at x=5 and x=10. The first test runs
 * save, title, continue and checkpoint in that order; the second feeds in an unreadable save file
 * and then checks the three deletes.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CheckpointsTests : World
{
    static readonly Vector3 O = Vector3.zero;
    /// <summary>
    /// A new temporary folder for each test instance keeps files saved by one test away from the
    /// others.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory().FullName;
    GameObject player;

    public CheckpointsTests() { EngineHost.PersistentDataPath = dir; }

    void Sys(params System.Type[] more)
    {
        var screen = Make("loading", O);
        screen.SetActive(false);
        Make("system", O, more).AddComponent<LevelLoaderUI>().loadingScreen = screen;
        Make("data", O, typeof(LevelLoader), typeof(DataPersistence));
    }

    void Level()
    {
        Sys(typeof(CollectibleManager), typeof(SpawnPointManager));
        player = Player(O);
        player.AddComponent<MoosemanMarker>();
        player.AddComponent<MoosemanDeath>();
        for (int id = 1; id <= 2; id++)
            Zone<SpawnPoint>(new Vector3(5 * id, 0, 0)).id = id;
    }

    static DataPersistence Data => SingletonBehaviour<DataPersistence>.Instance;
    static int Last => SingletonBehaviour<MoosemanDeath>.Instance.lastSpawnPoint.id;

    void Walk(int frames)
    {
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        EngineHost.Step(frames);
    }

    [Fact]
    public void PassingSavesAndContinueAndCheckpointsPlaceThePlayer()
    {
        EngineHost.RegisterScene("level1", 2, Level);
        EngineHost.RegisterScene("title", 1, () => Sys());
        SceneManager.LoadScene("level1");
        SingletonBehaviour<CollectibleManager>.Instance.Collect("bone");
        Walk(100);
        var saved = Data.LoadGameData();
        // Walking 100 steps at 5 passes both spawn points, so the save holds level1 with point 2.
        Assert.Equal(("level1", 2, 2), (saved.sceneName, saved.spawnPointId, Last));

        SceneManager.LoadScene("title");
        Data.LoadGame();
        EngineHost.Step(3);
        // Continue reloads level1 and puts the player on point 2 at x=10, with the collected bone
        // restored.
        Assert.Equal(("level1", 10f, 2), (SceneManager.GetActiveScene().name, player.transform.position.x, Last));
        Assert.Equal(new[] { "bone" }, SingletonBehaviour<CollectibleManager>.Instance.GetCollected());

        var checkpoint = Zone<LoadCheckpoint>(new Vector3(13, 0, 0));
        checkpoint.id = 1;
        checkpoint.sceneName = "level1";
        Walk(40);
        // Walking into the checkpoint at x=13 sends the player back to point 1 at x=5.
        Assert.Equal((5f, 1), (player.transform.position.x, Last));
    }

    [Fact]
    public void CorruptSaveIsReportedAndIgnoredAndDeleteRemovesFiles()
    {
        Level();
        var log = new StringWriter();
        var err = System.Console.Error;
        // Console.Error is redirected to capture the load error and is restored in finally even if
        // an assert fails.
        System.Console.SetError(log);
        try
        {
            File.WriteAllText(dir + "/mooseman_v3.save", "not a save");
            // A file that cannot be read as a save yields data with no scene name.
            Assert.Null(Data.LoadGameData().sceneName);
            Data.LoadGame();
            Walk(50);
        }
        finally { System.Console.SetError(err); }
        Assert.Contains("Error loading file", log.ToString());
        // After the failed load, walking 50 steps reaches point 1, and that point is saved.
        Assert.Equal(1, Data.LoadGameData().spawnPointId);

        Data.SaveOptions(new OptionsData());
        Data.SaveCollectibles();
        // The save, the options and the collectibles each write one file.
        Assert.Equal(3, Directory.GetFiles(dir).Length);
        DataPersistence.DeleteSavedGame();
        DataPersistence.DeleteOptions();
        DataPersistence.DeleteCollectibles();
        Assert.Empty(Directory.GetFiles(dir));
    }
}
