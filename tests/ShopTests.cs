/*
 * These tests check which menus the manager shows, hides or stacks for the shop, purchase prompts,
 * popups, queued screens and the free coins offer. Each test rebuilds and loads the scene first.
 * It then compares what Panel.Shows reports against the contents of MenuStack, since a menu can
 * sit on the stack without being visible.
 */
using System;
using System.IO;
using Xunit;

public class ShopTests
{
    [Fact]
    public void TheShopOpensAtTheSectionAsked()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        MenuShop shop = Scene.Get<MenuShop>();
        // The gem, coin and neither constants choose which shop section opens.
        m.DisplayShopMenu(NMenuManager.gem, "MenuMain");
        Assert.True(shop.GemsSection.activeSelf);
        Assert.False(shop.CoinsSection.activeSelf);
        m.PopMenu();
        m.DisplayShopMenu(NMenuManager.coin, "MenuPlay");
        Assert.True(shop.CoinsSection.activeSelf);
        Assert.False(shop.GemsSection.activeSelf);
        m.PopMenu();
        // Opened from the death menu, the shop records "MenuPlay" as the screen it came from.
        m.DisplayShopMenu(NMenuManager.neither, "MenuDeath");
        Assert.True(shop.IsPanelShowing());
        Assert.Equal("MenuPlay", shop.ScreenFrom);

        // Passing true opens character select on the bikes page rather than the characters page.
        m.DisplayCharacterSelect(true);
        Assert.True(Scene.Get<MenuCharacterSelect>().BikesPage.activeSelf);
        Assert.False(Scene.Get<MenuCharacterSelect>().CharactersPage.activeSelf);
    }

    [Fact]
    public void PromptsShowOverTheCurrentMenu()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        m.DisplayNotEnoughGemsMenu();
        Assert.True(Panel.Shows<MenuNotEnoughGems>());
        m.HideNotEnoughGemsMenu();
        Assert.False(Panel.Shows<MenuNotEnoughGems>());
        m.DisplayNotEnoughCoinsMenu(40);
        Assert.True(Panel.Shows<MenuNotEnoughCoins>());
        Assert.Equal("40", Scene.Get<MenuNotEnoughCoins>().AmountLabel.text);
        m.HideNotEnoughCoinsMenu();
        Assert.False(Panel.Shows<MenuNotEnoughCoins>());
        // The stack still holds only the main menu, so neither prompt stays on it after being
        // hidden.
        Assert.True(Panel.Shows<MenuMain>());
        Assert.Single(m.MenuStack);
    }

    [Fact]
    public void PopupsStandOverOrHideTheMenuBelow()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        // Each popup is paired with whether passing true keeps the main menu visible. The
        // daredevil popup with true leaves the main menu shown and with false hides it, while the
        // mystery card popup does the reverse.
        foreach (var (popup, keepsBelow) in new (Action<bool>, bool)[] { (m.DisplayDaredevilPopup, true), (m.DisplaySantaPopup, true),
            (m.DisplayMenuMysteryCardPopup, false) })
        {
            foreach (bool flag in new[] { true, false })
            {
                popup(flag);
                Assert.Equal(flag == keepsBelow, Panel.Shows<MenuMain>());
                m.PopMenu();
            }
        }
    }

    [Fact]
    public void QueuedScreensShowWhenTheMysteryCardOverThemCloses()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        m.DisplayShopMenu(NMenuManager.neither, "MenuMain");
        // With true, the card is pushed and hides the shop but is not shown itself.
        m.DisplayMenuMysteryCard(true);
        Assert.False(Panel.Shows<MenuShop>());
        Assert.False(Panel.Shows<MenuMysteryCard>());
        Assert.IsType<MenuMysteryCard>(m.MenuStack.Peek());

        m.DisplayMissionCompleteMenu(false);
        Assert.True(Panel.Shows<MenuMissionsComplete>());
        // With true, the high score screen is queued: it hides mission complete without appearing.
        // It appears only once a mystery card has been shown and popped.
        m.DisplayMenuHighScore(true);
        Assert.False(Panel.Shows<MenuMissionsComplete>());
        Assert.False(Panel.Shows<MenuHighScore>());
        m.DisplayMenuMysteryCard();
        Assert.True(Panel.Shows<MenuMysteryCard>());
        m.PopMenu();
        Assert.True(Panel.Shows<MenuHighScore>());

        m.DisplayMenuCardCharacterUnlock(Tokens.TokenType.Daredevil);
        Assert.True(Panel.Shows<MenuCardCharacterUnlock>());
        // The label is expected to carry the token type's name.
        Assert.Equal("Daredevil", Scene.Get<MenuCardCharacterUnlock>().CharacterLabel.text);
    }

    [Fact]
    public void CheckShopReshowsTheMenuBeneathAnOverlay()
    {
        Scene.Build();
        NMenuManager m = Scene.Load();
        m.DisplayCharacterSelect();
        m.DisplayShopMenu(NMenuManager.neither, "MenuCharacterSelect");
        // With the shop on top, CheckShop hides the character select beneath it.
        m.CheckShop();
        Assert.False(Panel.Shows<MenuCharacterSelect>());
        m.DisplayMenuMysteryCard();
        m.CheckShop();
        Assert.True(Panel.Shows<MenuShop>());
        Assert.IsType<MenuMysteryCard>(m.MenuStack.Peek());
        // Four entries: main menu, character select, shop and mystery card. CheckShop reshowed the
        // shop under the card without popping anything.
        Assert.Equal(4, m.MenuStack.Count);

        m.PopMenu();
        m.PopMenu();
        m.DisplayMenuMysteryCard();
        // After the card and shop are popped, a new card sits over character select. CheckShop
        // reshows that menu and the stack holds three entries.
        m.CheckShop();
        Assert.True(Panel.Shows<MenuCharacterSelect>());
        Assert.Equal(3, m.MenuStack.Count);
    }

    [Fact]
    public void FreeCoinsAskTheAdNetworkAndChangeNothing()
    {
        Scene.Build();
        PlayerData.Coins = 3;
        NMenuManager m = Scene.Load();
        StringWriter output = new StringWriter();
        // Console output is captured so the test can see that the ad network reports no video.
        Console.SetOut(output);
        m.DisplayFreeCoinsGemsMenu();
        Assert.Contains("No video", output.ToString());
        // The coins set before loading come through to GameData unchanged, and no free coins menu
        // is pushed.
        Assert.Equal(3, GameData.CoinsToSpend);
        Assert.IsType<MenuMain>(Assert.Single(m.MenuStack));
    }
}
