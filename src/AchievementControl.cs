using UnityEngine;

/// <summary>
/// Keeps each achievement's score in PlayerPrefs, under "Achievement" followed by the type name.
/// </summary>
public static class AchievementControl
{
    public static void AddScoreAchiment(AchievementType type, int score)
    {
        string key = "Achievement" + type;
        UserDataUtils.SetInt(key, PlayerPrefs.GetInt(key, 0) + score);
    }
}
