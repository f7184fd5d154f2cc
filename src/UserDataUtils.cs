using UnityEngine;

/// <summary>
/// Writes the player's data straight to PlayerPrefs, so PlayerPrefs and PlayerPrefsX read it back
/// unchanged.
/// </summary>
public static class UserDataUtils
{
    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
}
