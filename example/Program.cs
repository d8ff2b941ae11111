// The start: does the engine's part (builds the scenes in code, feeds input, steps frames) for the game's
// own scripts, and reads one player action a line from standard input.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static void Shared()
    {
        var camera = Make("Main Camera", 0, 0, typeof(Camera), typeof(Animator), typeof(SmoothCamera2D), typeof(CameraShake), typeof(DeviceVibration));
        camera.tag = "MainCamera";
        camera.GetComponent<Animator>().enabled = false;
        camera.GetComponent<SmoothCamera2D>().enabled = false;
        Make("LevelLoader", 0, 0, typeof(LevelLoader));
        var loadingScreen = Make("Loading", 0, 0);
        loadingScreen.SetActive(false);
        Make("LevelLoaderUI", 0, 0, typeof(LevelLoaderUI)).GetComponent<LevelLoaderUI>().loadingScreen = loadingScreen;
        Make("InputManager", 0, 0, typeof(InputManager)).GetComponent<InputManager>().walkEps = 0.1f;
    }

    static void Title()
    {
        Shared();
        var manager = Make("GameManager", 0, 0, typeof(GameManager)).GetComponent<GameManager>();
        manager.introText = Make("IntroText", 0, 0, typeof(Animator)).GetComponent<Animator>();
        Make("Title", 0, 0, typeof(TitleScreenMarker));
        var panel = Make("PausePanel", 0, 0);
        panel.SetActive(false);
        var menu = Make("ESCMenu", 0, 0, typeof(ESCMenu)).GetComponent<ESCMenu>();
        menu.panel = panel;
        menu.enabled = false;
        Make("GameStarter", 0, 0, typeof(GameStarter));
    }

    static void Game()
    {
        Shared();
        Make("DataPersistence", 0, 0, typeof(DataPersistence), typeof(CollectibleManager), typeof(TranslationEngine));
        var death = Make("DeathEffect", 0, 0, typeof(DeathEffect), typeof(Animator), typeof(AudioSource));
        death.GetComponent<DeathEffect>().audioSource = death.GetComponent<AudioSource>();
        var player = Make(GameObjectNames.MOOSEMAN, 0, 0, typeof(Rigidbody2D), typeof(MoosemanMarker), typeof(MoosemanDeath), typeof(AudioSource));
        player.layer = Layers.MOOSEMAN_HUMAN;
        player.GetComponent<Rigidbody2D>().drag = 10;
        var body = Make("Body", 0, 0, typeof(Animator));
        body.transform.SetParent(player.transform);
        var controller = player.AddComponent<MoosmanController>();
        controller.animators = new[] { body.GetComponent<Animator>() };
        controller.collisionTags = new[] { Tags.FOREST };
        controller.maxSpeed = 5;
        controller.feetCollider = player.AddComponent<CircleCollider2D>();
        var spirit = player.AddComponent<MoosemanSpiritWorld>();
        spirit.audioOnWorldChange = player.GetComponent<AudioSource>();
        spirit.exitDelta = 0.1f;
        var colliders = Make("Colliders", 0, 0, typeof(MoosemanColliders));
        colliders.transform.SetParent(player.transform);
        Box(colliders, 0.5f, 2, false);
        var ground = Make("Ground", 50, -1.5f);
        ground.tag = Tags.FOREST;
        ground.layer = Layers.GROUND;
        Box(ground, 200, 1, false);
        Make("SpawnPoints", 0, 0, typeof(SpawnPointManager));
        var spawn = Make("SpawnPoint", 2, 0);
        Box(spawn, 1, 4, true);
        spawn.AddComponent<SpawnPoint>().id = 1;
        Box(Make("SpiritEnabler", 5, 0), 1, 4, true).gameObject.AddComponent<SpiritWorldAbilityEnablerTrigger>();
        Box(Make("KillZone", 9, 0), 1, 4, true).gameObject.AddComponent<KillSpawn>();
    }

    static void Main()
    {
        EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "example-save");
        Directory.CreateDirectory(EngineHost.PersistentDataPath);
        DataPersistence.DeleteSavedGame();
        EngineHost.RegisterScene("title", 1, Title);
        EngineHost.RegisterScene("game", 2, Game);
        UnityEngine.SceneManagement.SceneManager.LoadScene("title");
        EngineHost.Step();
        Print("load");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            int n = words.Length > 1 && int.TryParse(words[1], out var parsed) ? parsed : 1;
            switch (words[0])
            {
                case "right": Hold("Horizontal", 1, n); break;
                case "left": Hold("Horizontal", -1, n); break;
                case "spirit": Hold("SpiritWorld", 1, 3); EngineHost.Step(2); break;
                case "fire": Hold("Fire", 1, 3); EngineHost.Step(2); break;
                case "escape": EngineHost.SetKey(KeyCode.Escape, true); EngineHost.Step(); EngineHost.SetKey(KeyCode.Escape, false); EngineHost.Step(); break;
                case "wait": EngineHost.Step(n); break;
                case "start": UnityEngine.Object.FindObjectOfType<GameManager>().LaunchGame(); EngineHost.Step(5); break;
                case "quit": return;
                default: Console.WriteLine("unknown action '" + line.Trim() + "': skipped"); continue;
            }
            Print(line.Trim());
        }
    }

    static void Hold(string axis, float value, int frames)
    {
        EngineHost.SetAxis(axis, value);
        EngineHost.Step(frames);
        EngineHost.SetAxis(axis, 0);
    }

    static void Print(string action)
    {
        var player = GameObject.Find(GameObjectNames.MOOSEMAN);
        string state = player == null ? "no player" : string.Format("player at {0}, spirit world {1}, last spawn point {2}",
            player.transform.position, player.GetComponent<MoosemanSpiritWorld>().inSpiritWorld,
            player.GetComponent<MoosemanDeath>().lastSpawnPoint == null ? "none" : player.GetComponent<MoosemanDeath>().lastSpawnPoint.id.ToString());
        Console.WriteLine("{0,-10} frame {1,4}  scene {2,-6} {3}{4}", action, Time.frameCount,
            UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, state, Time.timeScale == 0 ? " (paused)" : "");
    }
}
