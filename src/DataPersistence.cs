/*
 * Saves and loads three binary files under Unity's persistent data path: game progress, collected
 * items and options. SaveAll first rereads the stored progress, records the current scene, raises
 * the saved spawn id only when the latest spawn is higher, then writes progress and collectibles.
 * LoadGame hands LevelLoader a callback, and the loading flag stops SaveAll from writing until
 * InitializeLoadedScene runs in the new scene and places the player. Reads go through a binder
 * limited to the save types and strings; any read error is logged and treated like a missing file.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public class DataPersistence : SingletonBehaviour<DataPersistence>
{
    static string FILE_NAME = "/mooseman_v3.save";
	static string COLLECTIBLE_FILE_NAME = "/mooseman_collectibles_v3.save";
    static string OPTIONS_FILE_NAME = "/mooseman_options_v3.save";

    /// <summary>
    /// Set by StartLoad and cleared in InitializeLoadedScene; while it is true SaveAll writes
    /// nothing.
    /// </summary>
    bool loading;
    /// <summary>
    /// Spawn id chosen by LoadGame(int, string), read back by LoadSpawnId once the scene is up.
    /// </summary>
    int spawnId;
    GameData gameData = new GameData();
    CollectibleData collectibleData = new CollectibleData();

    sealed class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Matching uses only the full type name and ignores the assembly; any other type throws,
        /// and LoadData catches that and returns null.
        /// </summary>
        static readonly Type[] allowedTypes = { typeof(GameData), typeof(CollectibleData), typeof(OptionsData), typeof(string), typeof(string[]) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (var type in allowedTypes) {
                if (type.FullName == typeName) {
                    return type;
                }
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    public void SaveAll()
    {
        if (loading) {
            return;
        }

        // Rereading the file first makes the comparison below run against the stored spawn id, not
        // against an older copy held in memory.
        if (SaveDataExists()) {
            gameData = LoadGameData();
        }

        gameData.sceneName = Application.loadedLevelName;
        var lastSpawnId = SingletonBehaviour<MoosemanDeath>.Instance.lastSpawnPoint.id;
        // Spawn ids only go up: a stored 5 with a last spawn of 3 keeps 5.
        if (lastSpawnId > gameData.spawnPointId) {
            gameData.spawnPointId = lastSpawnId;
        }
        SaveData(FILE_NAME, gameData);

        SaveCollectibles();
    }

	public void SaveCollectibles()
	{
        collectibleData.collectibles = SingletonBehaviour<CollectibleManager>.Instance.GetCollected ();
		SaveData (COLLECTIBLE_FILE_NAME, collectibleData);
	}

	public static void SaveCollectibles(CollectibleData collectibleData)
	{
		SaveData (COLLECTIBLE_FILE_NAME, collectibleData);
	}

	public OptionsData LoadOptions()
	{
		// LoadData gives null for an absent or unreadable file, so default options come back then.
		var optionsData = (OptionsData)LoadData (OPTIONS_FILE_NAME);
		if (optionsData == null) {
			return new OptionsData ();
		}
		return optionsData;
	}

	public void SaveOptions(OptionsData optionsData)
	{
		SaveData (OPTIONS_FILE_NAME, optionsData);
	}

	public void LoadCollectibles()
	{
		var collectibleData = (CollectibleData)LoadData (COLLECTIBLE_FILE_NAME);
	    // A missing file leaves both the cached data and the manager's collection unchanged.
	    if (collectibleData != null)
	    {
	        this.collectibleData = collectibleData;
			SingletonBehaviour<CollectibleManager>.Instance.SetCollected (collectibleData.collectibles);
		}
	}

    public GameData LoadGameData()
    {
        // Replaces the cached gameData field as well as returning it.
        gameData = (GameData)LoadData(FILE_NAME);
        if (gameData == null) {
            gameData = new GameData();
        }
        return gameData;
    }
	
	public void LoadGame()
	{
		gameData = LoadGameData();
		// A fresh GameData has no scene, so there is nothing to resume.
		if (gameData.sceneName == null) return;
        StartLoad(LoadSavedSpawn, gameData.sceneName);
	}

	public void LoadGame(int spawnId, string sceneName)
	{
		this.spawnId = spawnId;
        StartLoad(LoadSpawnId, sceneName);
	}

	/// <summary>
	/// The callback runs later, when LevelLoader becomes enabled in the new scene.
	/// </summary>
	void StartLoad(Action act, string sceneName)
	{
	    loading = true;
        SingletonBehaviour<LevelLoader>.Instance.LoadLevel(sceneName, act);
	}

	public static void DeleteSavedGame()
	{
	    if (SaveFileExists(FILE_NAME)) {
            File.Delete(GetPath() + FILE_NAME);
        }
	}

    public static void DeleteOptions()
    {
        if (SaveFileExists(OPTIONS_FILE_NAME)) {
            File.Delete(GetPath() + OPTIONS_FILE_NAME);
        }
    }

    public static void DeleteCollectibles()
    {
        if (SaveFileExists(COLLECTIBLE_FILE_NAME)) {
            File.Delete(GetPath() + COLLECTIBLE_FILE_NAME);
        }
    }

	void LoadSpawnId()
	{
		InitializeLoadedScene (spawnId);
	}

	void LoadSavedSpawn()
	{
		InitializeLoadedScene (gameData.spawnPointId);
	}

	void InitializeLoadedScene(int spawnId)
	{
		// Clearing the flag first lets saves work again in the loaded scene.
		loading = false;
        SingletonBehaviour<LevelLoaderUI>.Instance.StartFakeLoad(8f);
		var spawnPoint = SingletonBehaviour<SpawnPointManager>.Instance.GetSpawnPoint(spawnId);
		
		// The controller gets moved when it exists; otherwise the marker is moved.
		if (SingletonBehaviour<MoosemanKarsController>.Instance == null) {
			SingletonBehaviour<MoosemanMarker>.Instance.transform.position = spawnPoint.SpawnPosition ();
		} else {
			SingletonBehaviour<MoosemanKarsController>.Instance.transform.position = spawnPoint.SpawnPosition ();
		}
		spawnPoint.ExecuteLoadAction ();
	}

	public static void SaveGameData(GameData gameData)
    {
        SaveData(FILE_NAME, gameData);
    }

	static void SaveData(string filename, object data)
	{
		BinaryFormatter bf = new BinaryFormatter();
		Debug.Log("Saving... " + GetPath() + filename);
		// File.Create truncates an existing file, so each save replaces the whole previous one.
		FileStream file = File.Create(GetPath() + filename);
		bf.Serialize(file, data);
		file.Close();
	}

	public bool SaveDataExists()
	{
		return SaveFileExists (FILE_NAME);
	}

	private static bool SaveFileExists(string filename)
	{
		return File.Exists(GetPath() + filename);
	}

	private static string GetPath()
	{
		return Application.persistentDataPath;
	}

	object LoadData(string filename)
	{
		object data = null;
		if (SaveFileExists(filename)) {
			try {
				BinaryFormatter bf = new BinaryFormatter ();
				bf.Binder = new SaveDataBinder ();
				using (FileStream file = File.Open (GetPath () + filename, FileMode.Open)) {
					data = bf.Deserialize (file);
				}
			} catch (Exception ex) {
				Debug.LogError (ex.ToString ());
				Debug.LogError ("Error loading file: " + filename);
			}
	    }

		return data;
	}
}
