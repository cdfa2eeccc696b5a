using System.IO;
using UnityEngine;

/// <summary>
/// Loads the player's data from the persistent folder, saves it back, and reads the saved run.
/// </summary>
public class DataController
{
    private const string PLAYER_DATA_FILE = "player.json";
    private const string GAME_PROGRESS_FILE = "progress.json";

    public PlayerData playerData;

    public DataController()
    {
        string path = Path.Combine(Application.persistentDataPath, PLAYER_DATA_FILE);
        playerData = File.Exists(path) ? JsonUtility.FromJson<PlayerData>(File.ReadAllText(path)) : new PlayerData();
        playerData.Initialize();
    }

    public void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, PLAYER_DATA_FILE), JsonUtility.ToJson(playerData));
    }

    /// <summary>
    /// The saved run, or null when there is none.
    /// </summary>
    public GameState GetGameProgress()
    {
        string path = Path.Combine(Application.persistentDataPath, GAME_PROGRESS_FILE);
        return File.Exists(path) ? JsonUtility.FromJson<GameState>(File.ReadAllText(path)) : null;
    }
}
