using UnityEngine;

/// <summary>
/// The game's saved data: strings kept in PlayerPrefs under the keys of K9DatabaseKey.DatabaseKey.
/// </summary>
public static class DatabaseScript
{
    public static string GetData(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetData(string key, string value, bool save)
    {
        PlayerPrefs.SetString(key, value);
        if (save)
            PlayerPrefs.Save();
    }
}
