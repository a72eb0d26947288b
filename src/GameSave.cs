using UnityEngine;

/// <summary>
/// The game's save store, kept in PlayerPrefs so that it lasts between runs.
/// </summary>
public static class GameSave
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
