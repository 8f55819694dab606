/*
 * Adds to a mission's saved count, kept under Mission plus the type name.
 */
using UnityEngine;

public class Mission
{
    public static void AddProgressToMissions(MissionType type, int amount)
    {
        PlayerPrefs.SetInt("Mission" + type, PlayerPrefs.GetInt("Mission" + type) + amount);
    }
}
