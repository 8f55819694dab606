/*
 * Adds to an achievement's saved count, where an unsaved count starts from zero.
 */
using UnityEngine;

public class Achievements
{
    public static void AddProgressToAchievements(AchievementType type, int amount)
    {
        PlayerPrefs.SetInt("Achievement" + type, PlayerPrefs.GetInt("Achievement" + type) + amount);
    }
}
