/*
 * Each test builds a fresh scene, loads it, then drives the manager directly or with key presses
 * over a second of frames, and checks the showing panels, the menu stack, GameData and
 * PlayerPrefs. Scene.Build first wipes the previous test's scene and saved data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and saved data are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void StartUpShowsOnlyTheMainMenuWithTheSavedOptions()
    {
        Scene.Build();
        // Set after Build, which wipes saved data, and before Load, whose wake-up copies it into
        // GameData.
        PlayerData.Sensitivity = 0.3f;
        NMenuManager m = Scene.Load();
        UIPanel showing = Assert.Single(Object.FindObjectsOfType(typeof(UIPanel)) as UIPanel[]);
        Assert.Equal("MenuMain", showing.gameObject.name);
        Assert.IsType<MenuMain>(m.MenuStack.Peek());
        Assert.Equal(0.3f, GameData.OptionSensitivity);
        // One Ramp piece times three copies gives the three inactive pool entries.
        Assert.Equal(3, BMXEnvironmentManager.Instance.Pool.Count(p => !p.activeSelf));
        Assert.False(AVMsgBox.IsShowingDialog());

        // Build dismissed the dialog, so it can only come back from loading a debug build.
        Scene.Build();
        Debug.isDebugBuild = true;
        Scene.Load();
        Assert.True(AVMsgBox.IsShowingDialog());
    }

    [Fact]
    public void BackKeysGoToTheTopMenuAndQuitFromTheMainMenu()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        m.DisplaySettingsMenu();
        // P, like Escape, is a back key: pressed over the settings menu it returns to the main
        // menu.
        Scene.Run(1, KeyCode.P);
        Assert.True(Panel.Shows<MenuMain>());
        m.DisplaySettingsMenu();
        // The first Escape only leaves settings; the second, over the main menu, quits.
        Scene.Run(1, KeyCode.Escape);
        Assert.False(Application.HasQuit);
        Scene.Run(1, KeyCode.Escape);
        Assert.True(Application.HasQuit);
    }

    [Fact]
    public void TheStackPushesPopsAndClears()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        m.DisplaySettingsMenu();
        m.DisplaySettingsMenu();
        Assert.Equal(2, m.MenuStack.Count);
        Assert.False(Panel.Shows<MenuMain>());
        m.PopMenu();
        Assert.True(Panel.Shows<MenuMain>());

        // ClearToMainMenu leaves MenuMain2, not MenuMain, as the single entry.
        m.ClearToMainMenu();
        Assert.IsType<MenuMain2>(Assert.Single(m.MenuStack));
        m.DisplayCharacterSelect();
        m.DisplaySettingsMenu();
        m.DisplayDailyTaskMenu();
        m.DisplayMissionsMenu();
        m.DisplayLevelEndMenu();
        m.DisplayMonthlyPopup();
        // The stack lists its top first, so the expected order reverses the display calls.
        Assert.Equal(new[] { typeof(MenuMonthlyPopup), typeof(MenuDeath), typeof(MenuMissions), typeof(MenuDailyTask),
            typeof(MenuOptions), typeof(MenuCharacterSelect), typeof(MenuMain2) }, m.MenuStack.Select(x => x.GetType()));
        Assert.True(Panel.Shows<MenuMonthlyPopup>());
        Assert.False(Panel.Shows<MenuDeath>());
        m.ClearToZero();
        Assert.IsType<MenuMain2>(Assert.Single(m.MenuStack));
    }

    [Fact]
    public void EachShowAppliesTheMenusOwnSettings()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        AudioSource music = (Object.FindObjectOfType(typeof(GameAudioController)) as GameAudioController).Music;
        // Pause needs the shadow and filter but no music; popping restores MenuMain's splat and
        // music.
        m.DisplayPauseMenu();
        Assert.True(m.ShadowBackgroundObject.activeSelf);
        Assert.False(m.PaintSplat.activeSelf);
        Assert.True(m.lowPassFilter.enabled);
        Assert.False(music.isPlaying);
        m.PopMenu();
        Assert.False(m.ShadowBackgroundObject.activeSelf);
        Assert.True(m.PaintSplat.activeSelf);
        Assert.False(m.lowPassFilter.enabled);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void SpendingChargesOnlyABalanceThatCoversThePrice()
    {
        Scene.Build();
        PlayerData.Coins = 10;
        PlayerData.Gems = 5;
        NMenuManager m = Scene.Load();
        // 11 coins against a balance of 10 is refused and leaves the saved coins alone.
        Assert.Equal(NMenuManager.PurchaseResult.NO_CURRENCY, m.CanSpendAmountAndPurchase(11));
        Assert.Equal(10, PlayerData.Coins);
        // Exactly 10 passes, so a price equal to the balance is allowed, leaving 0.
        Assert.Equal(NMenuManager.PurchaseResult.HAS_ENOUGH_GOLD, m.CanSpendAmountAndPurchase(10));
        Assert.Equal(0, GameData.CoinsToSpend);

        Assert.Equal(NMenuManager.PurchaseResult.NO_CURRENCY, m.CanSpendGemAmountAndPurchase(6));
        Assert.Equal(5, PlayerData.Gems);
        Assert.Equal(NMenuManager.PurchaseResult.HAS_ENOUGH_GEMS, m.CanSpendGemAmountAndPurchase(2));
        Assert.Equal(3, GameData.GemsToSpend);
    }
}
