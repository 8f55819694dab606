/*
 * Static entry points that find the scene's audio controller and play, pause or resume its
 * sources.
 */
using UnityEngine;

public class GameAudioController : MonoBehaviour
{
    public AudioSource Music;
    public AudioSource ShopUpgrade;

    static GameAudioController Find()
    {
        return FindObjectOfType(typeof(GameAudioController)) as GameAudioController;
    }

    public static void PlayShopUpgrade()
    {
        Find().ShopUpgrade.Play();
    }

    /// <summary>
    /// Pausing keeps the music's place, so ResumeMusic carries on from there.
    /// </summary>
    public static void PauseMusic()
    {
        Find().Music.Pause();
    }

    public static void ResumeMusic()
    {
        Find().Music.UnPause();
    }
}
