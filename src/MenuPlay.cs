/*
 * The in-run screen holds the pause button, glider meter, tutorials, notifications and the coin,
 * multiplier, glider and countdown labels, and switches each on request. Reset returns all of it
 * to the start of a run, reading coins and multiplier from GameData. WaitForPauseResume is a
 * coroutine whose countdown, not its caller, puts the game back into Playing.
 */
using UnityEngine;
using System.Collections;

public class MenuPlay : IMenu
{
    public GameObject PauseButton;
    public GameObject GliderMeter;
    public GameObject HillTutorial;
    public GameObject GliderTutorial;
    public GameObject DeathRocketTilt;
    public GameObject Notification;
    public GameObject LetterNotification;
    public UILabel CountdownLabel;
    public UILabel CoinLabel;
    public UILabel MultiplierLabel;
    public UILabel GliderLabel;
    public UILabel NotificationTitle;
    public UILabel NotificationMessage;

    /// <summary>
    /// Back during a run opens the pause menu instead of popping this screen.
    /// </summary>
    public override void OnBackButtonPressed()
    {
        NMenuManager.Manager.DisplayPauseMenu();
    }

    /// <summary>
    /// Every element field is dereferenced here, so each must be wired before a run is reset.
    /// </summary>
    public void Reset()
    {
        ShowPause();
        HideGliderMeter();
        HideHillTutorial();
        HideGliderTutorial();
        HideDeathRocketTilt();
        Notification.SetActive(false);
        LetterNotification.SetActive(false);
        CountdownLabel.text = "";
        UpdateCoinDisplay();
        UpdateMultiplier();
    }

    // Counts 3, 2, 1 a second apart, then play goes on.
    public IEnumerator WaitForPauseResume()
    {
        // The state is untouched until the loop ends, so play resumes only after the third wait; a
        // coroutine stopped early leaves the game paused.
        for (int i = 3; i > 0; i--)
        {
            CountdownLabel.text = i.ToString();
            yield return new WaitForSeconds(1f);
        }
        CountdownLabel.text = "";
        GameData.GameState = GameState.Playing;
    }

    /// <summary>
    /// Both texts are written before the panel turns on, so it never shows the previous ones.
    /// </summary>
    public void ShowNotification(string title, string message)
    {
        NotificationTitle.text = title;
        NotificationMessage.text = message;
        Notification.SetActive(true);
    }

    public void DisplayLetterNotification()
    {
        LetterNotification.SetActive(true);
    }

    public void HidePauseButton()
    {
        PauseButton.SetActive(false);
    }

    public void ShowPause()
    {
        PauseButton.SetActive(true);
    }

    /// <summary>
    /// Shows the spendable balance, not the saved coins, so it changes only when called again.
    /// </summary>
    public void UpdateCoinDisplay()
    {
        CoinLabel.text = GameData.CoinsToSpend.ToString();
    }

    public void UpdateMultiplier()
    {
        // A multiplier of 2 shows as x2.
        MultiplierLabel.text = "x" + GameData.Multiplier;
    }

    // The meter shows the glide time left only while gliding.
    public void UpdateGliderDisplay(PlayerState state, float timeRemaining)
    {
        // Any other state leaves the label's last text; 2.36 seconds reads 2.4, with the culture's
        // separator.
        if (state == PlayerState.Gliding)
            GliderLabel.text = timeRemaining.ToString("0.0");
    }

    public void ShowGliderMeter()
    {
        GliderMeter.SetActive(true);
    }

    public void HideGliderMeter()
    {
        GliderMeter.SetActive(false);
    }

    public void ShowHillTutorial()
    {
        HillTutorial.SetActive(true);
    }

    public void HideHillTutorial()
    {
        HillTutorial.SetActive(false);
    }

    public void ShowGliderTutorial()
    {
        GliderTutorial.SetActive(true);
    }

    public void HideGliderTutorial()
    {
        GliderTutorial.SetActive(false);
    }

    public void ShowDeathRocketTilt()
    {
        DeathRocketTilt.SetActive(true);
    }

    public void HideDeathRocketTilt()
    {
        DeathRocketTilt.SetActive(false);
    }

    // A tap that opens the glider answers the hill's tap prompt.
    public void TapGlider(PlayerState state)
    {
        if (state == PlayerState.Gliding)
            HideHillTutorial();
    }
}
