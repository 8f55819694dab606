/*
 * Typed access to the saved settings and balances; each property reads or writes one PlayerPrefs
 * key, so nothing is cached here.
 */
using UnityEngine;

// The player's saved data.
public static class PlayerData
{
    /// <summary>
    /// Unsaved values fall back to 0.5 sensitivity, full sound and music, and zero coins and gems.
    /// </summary>
    public static float Sensitivity
    {
        get { return PlayerPrefs.GetFloat("Sensitivity", 0.5f); }
        set { PlayerPrefs.SetFloat("Sensitivity", value); }
    }

    public static float Sound
    {
        get { return PlayerPrefs.GetFloat("Sound", 1f); }
        set { PlayerPrefs.SetFloat("Sound", value); }
    }

    public static float Music
    {
        get { return PlayerPrefs.GetFloat("Music", 1f); }
        set { PlayerPrefs.SetFloat("Music", value); }
    }

    public static int Coins
    {
        get { return PlayerPrefs.GetInt("Coins"); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public static int Gems
    {
        get { return PlayerPrefs.GetInt("Gems"); }
        set { PlayerPrefs.SetInt("Gems", value); }
    }
}
