using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The game's records, read once from Resources/gde_data.json (defaults) and PlayerPrefs (saved
/// values) on first use. GameData[0] is the player's record; Guns holds the ten guns in gun order,
/// so gameData.UseGun indexes it.
/// </summary>
public static class GetAllData
{
    static List<GDEUserDataData> _gameData;
    static List<GDEGunClassData> _guns;

    public static List<GDEUserDataData> GameData
    {
        get
        {
            if (_gameData == null)
            {
                LoadAll();
            }
            return _gameData;
        }
    }

    public static List<GDEGunClassData> Guns
    {
        get
        {
            if (_guns == null)
            {
                LoadAll();
            }
            return _guns;
        }
    }

    /// <summary>
    /// Keeps data as the player's record and writes PlayerPrefs to disk. The record's setters have
    /// already stored each changed field.
    /// </summary>
    public static void SaveGameData(GDEUserDataData data)
    {
        GameData[0] = data;
        PlayerPrefs.Save();
    }

    static void LoadAll()
    {
        GDEDataManager.Init("gde_data");
        _gameData = new List<GDEUserDataData>();
        _gameData.Add(Load(new GDEUserDataData(), "UserData_1"));
        _guns = new List<GDEGunClassData>();
        for (int i = 1; i <= 10; i++)
        {
            _guns.Add(Load(new GDEGunClassData(), "Play_Free_" + i));
        }
    }

    static T Load<T>(T data, string key) where T : IGDEData
    {
        Dictionary<string, object> dict;
        GDEDataManager.Get(key, out dict);
        data.LoadFromDict(key, dict);
        return data;
    }
}
