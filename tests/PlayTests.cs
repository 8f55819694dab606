/*
 * These tests drive the menu manager from the main menu into play. They check how its MenuStack,
 * the visible panels and the static GameData respond to death, restart, pause, focus loss,
 * resurrection and HUD updates. Every test starts through StartPlaying. The assertions then read
 * shared static state (GameData, PlayerData, PlayerPrefs) alongside the manager's stack.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// The sound preference is set after Load and before PlayGame. The first test expects it to
    /// reach GameData.OptionSoundVolume once play starts.
    /// </summary>
    static NMenuManager StartPlaying()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        PlayerData.Sound = 0.4f;
        m.PlayGame();
        return m;
    }

    [Fact]
    public void RunsStartRestartAndEnd()
    {
        NMenuManager m = StartPlaying();
        Assert.Equal(0.4f, GameData.OptionSoundVolume);
        Assert.Equal(GameState.Playing, GameData.GameState);
        Assert.IsType<MenuPlay>(m.MenuStack.Peek());

        // Passing false shows the death panel at once.
        m.OnDeathMenuShow(false);
        Assert.True(Panel.Shows<MenuDeath>());
        // The state is forced back to MainMenu first, so the Playing check below can only pass if
        // RestartGame sets Playing itself.
        GameData.GameState = GameState.MainMenu;
        m.RestartGame();
        Assert.IsType<MenuPlay>(m.MenuStack.Peek());
        Assert.True(Panel.Shows<MenuPlay>());
        Assert.False(Panel.Shows<MenuDeath>());
        Assert.Equal(GameState.Playing, GameData.GameState);

        // Passing true holds the death panel back. It appears only after a mystery card is shown
        // and then popped.
        m.OnDeathMenuShow(true);
        Assert.False(Panel.Shows<MenuDeath>());
        m.DisplayMenuMysteryCard();
        m.PopMenu();
        Assert.True(Panel.Shows<MenuDeath>());
        m.EndGame();
        Assert.Equal(GameState.MainMenu, GameData.GameState);
    }

    [Fact]
    public void PauseKeyAndLostFocusPauseOnlyFreePlay()
    {
        NMenuManager m = StartPlaying();
        // Pressing P during free play puts a pause menu on top and marks the game paused.
        Scene.Run(1, KeyCode.P);
        Assert.IsType<MenuPause>(m.MenuStack.Peek());
        Assert.True(GameData.IsPaused);
        m.ResumeGame();
        // Resuming runs a countdown: one run shows "2" and two more reach Playing. Three runs
        // therefore let play resume before focus is dropped again.
        Scene.Run(3);

        // Losing focus during free play pushes the pause menu just as the key does.
        Engine.Focus(false);
        Assert.IsType<MenuPause>(m.MenuStack.Peek());
        m.ResumeGame();
        Scene.Run(3);
        Engine.Focus(false);
        Engine.Focus(true);
        AVMsgBox.Show("Title", "Message");
        Engine.Focus(false);
        AVMsgBox.Dismiss();
        m.DisplayNotEnoughCoinsMenu(5);
        Engine.Focus(false);
        m.HideNotEnoughCoinsMenu();
        m.DisplayNotEnoughGemsMenu();
        Engine.Focus(false);
        // While the gems prompt is open, the pause request and the focus loss before it are
        // expected to leave MenuPlay on top.
        m.DisplayPauseMenu();
        Assert.IsType<MenuPlay>(m.MenuStack.Peek());
        m.HideNotEnoughGemsMenu();

        // With the resurrection menu up, neither focus loss nor a pause request displaces it, and
        // the state stays Playing.
        m.OpenResurrectionMenu();
        Engine.Focus(false);
        m.DisplayPauseMenu();
        Assert.IsType<MenuResurrection>(m.MenuStack.Peek());
        Assert.Equal(GameState.Playing, GameData.GameState);
    }

    [Fact]
    public void ResumingCountsDownBeforePlayGoesOn()
    {
        NMenuManager m = StartPlaying();
        // Resuming when no pause menu is open leaves MenuPlay on top.
        m.ResumeGame();
        Assert.IsType<MenuPlay>(m.MenuStack.Peek());

        m.DisplayPauseMenu();
        // Escape on the pause menu returns to the play panel but keeps the game paused while the
        // countdown runs. The label reads "2" after one run and the state is Playing after two
        // more.
        Scene.Run(1, KeyCode.Escape);
        Assert.True(Panel.Shows<MenuPlay>());
        Assert.Equal("2", Scene.Get<MenuPlay>().CountdownLabel.text);
        Assert.True(GameData.IsPaused);
        Scene.Run(2);
        Assert.Equal(GameState.Playing, GameData.GameState);
    }

    [Fact]
    public void ResurrectionCountsAndFadesTheWhiteBack()
    {
        NMenuManager m = StartPlaying();
        m.OpenResurrectionMenu();
        Assert.IsType<MenuResurrection>(m.MenuStack.Peek());
        // One use leaves both PlayerPrefs keys at 1.
        m.OnResurrectionUsed();
        Assert.Equal(1, PlayerPrefs.GetInt("MissionRevive"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementResurrect"));

        tk2dSprite back = m.ResurrectionWhiteBack.GetComponent<tk2dSprite>();
        m.OpenResurrectionWhiteBack();
        float faded = back.color.a;
        // While paused the fade stands still, so alpha after a run equals the value read just
        // after opening. One Playing run then brings it to full opacity.
        GameData.GameState = GameState.Pause;
        Scene.Run(1);
        Assert.Equal(faded, back.color.a);
        GameData.GameState = GameState.Playing;
        Scene.Run(1);
        Assert.True(back.color.a >= 1);

        m.CloseResurrectionWhiteBack();
        // A close issued in the main menu state does not deactivate the back. The second close,
        // followed by a Playing run, does.
        GameData.GameState = GameState.MainMenu;
        Scene.Run(1);
        Assert.True(m.ResurrectionWhiteBack.activeSelf);
        GameData.GameState = GameState.Playing;
        m.CloseResurrectionWhiteBack();
        Scene.Run(1);
        Assert.False(m.ResurrectionWhiteBack.activeSelf);
    }

    [Fact]
    public void PlayCallbacksChangeWhatThePlayScreenShows()
    {
        NMenuManager m = StartPlaying();
        MenuPlay play = Scene.Get<MenuPlay>();
        GameData.CoinsToSpend = 7;
        m.UpdateCoinDisplay();
        Assert.Equal("7", play.CoinLabel.text);
        m.UpdateMultiplier();
        Assert.Equal("x1", play.MultiplierLabel.text);
        // Only the gliding update changes the label. The later riding call with 1 leaves it at
        // "2.5".
        m.UpdateGliderDisplay(PlayerState.Gliding, 2.5f);
        m.UpdateGliderDisplay(PlayerState.Riding, 1f);
        Assert.Equal("2.5", play.GliderLabel.text);
        m.SendNotification("Mission", "Done");
        Assert.Equal("Done", play.NotificationMessage.text);
        m.SendLetterNotification();
        Assert.True(play.LetterNotification.activeSelf);

        m.ShowTapGlider();
        // Tapping while riding keeps the hill tutorial visible; tapping while gliding hides it.
        m.TapGlider(PlayerState.Riding);
        Assert.True(play.HillTutorial.activeSelf);
        m.TapGlider(PlayerState.Gliding);
        Assert.False(play.HillTutorial.activeSelf);
        // Each entry pairs a show action and a hide action with the object they toggle. The last
        // entry expects OnHideStartingConsumables to reveal the pause button and OnDeathOccurred
        // to hide it.
        foreach (var (show, hide, shown) in new (System.Action, System.Action, GameObject)[] {
            (m.ShowGliderDisplay, m.HideGliderMeter, play.GliderMeter), (m.ShowTapGlider, m.HideTapGlider, play.HillTutorial),
            (m.ShowTiltGlider, m.HiderTiltGlider, play.GliderTutorial), (m.ShowDeathRocketTilt, m.HideDeathRocketTilt, play.DeathRocketTilt),
            (m.OnHideStartingConsumables, m.OnDeathOccurred, play.PauseButton) })
        {
            show();
            Assert.True(shown.activeSelf);
            hide();
            Assert.False(shown.activeSelf);
        }
    }
}
