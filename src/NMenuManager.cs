/*
 * Runs the game's menus as a stack of IMenu panels, where the top entry is normally the one on
 * screen. Awake finds each menu component in the scene, stores it in a field, and then hides every
 * UIPanel. The Display methods build on three push helpers: PushMenu hides the current top and
 * shows the new menu, PushMenuNoHide shows the new menu over the current one, and PushDontShowMenu
 * only records the menu. ShowMenu applies each menu's shadow, paint splat, low-pass filter and
 * music flags before calling Show. PopMenu either reveals the menu underneath or quits the app
 * when the stack runs out. The class also handles coin and gem spending, routes Escape and P to
 * the top menu, and passes in-game HUD calls on to the play menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NMenuManager : IMenuManager
{
    /// <summary>
    /// Values for the coinOrGem argument of DisplayShopMenu. Any other value, including neither,
    /// opens the shop without scrolling to a section.
    /// </summary>
    public const int neither = 0;
    public const int gem = 1;
    public const int coin = 2;

    /// <summary>
    /// Returned by the two spend methods. A coin spend gives HAS_ENOUGH_GOLD, a gem spend gives
    /// HAS_ENOUGH_GEMS, and a shortfall in either gives NO_CURRENCY.
    /// </summary>
    public enum PurchaseResult
    {
        HAS_ENOUGH_GOLD,
        HAS_ENOUGH_GEMS,
        NO_CURRENCY
    }
    
    /// <summary>
    /// Pushes and pops keep this stack in step with which panels are visible. Popups shown through
    /// Show/Hide calls, such as the not-enough-currency menus, never enter it.
    /// </summary>
    public Stack<IMenu> MenuStack = new Stack<IMenu>();

    /// <summary>
    /// Set when losing focus pushes the pause menu, so a second focus loss cannot push it again. It
    /// is cleared when focus returns, but the pause menu stays up until the player resumes.
    /// </summary>
    private bool paused = false;

    public AudioLowPassFilter lowPassFilter;
    /// <summary>
    /// The first DisplayMainMenu call shows m_MenuMain, and every later call shows m_MenuMain2.
    /// </summary>
    private bool shownMainMenu = false;

    /// <summary>
    /// Assigned in Awake. If more than one instance exists, the last one to run Awake is the one
    /// kept here.
    /// </summary>
    public static NMenuManager Manager;
    
    private MenuDailyTask m_MenuDailyTask;
    private MenuDeath m_MenuDeath;
    private MenuMain m_MenuMain;
    private MenuMain2 m_MenuMain2;
    private MenuCharacterSelect m_MenuCharacterSelect;
    [HideInInspector]
    public MenuNotEnoughGems m_MenuNotEnoughGems;
    public MenuNotEnoughCoins m_MenuNotEnoughCoins;
    private MenuMissions m_MenuMissions;
    private MenuOptions m_MenuSettings;
    private MenuPause m_MenuPause;
    private MenuPlay m_MenuPlay;
    private MenuShop m_MenuShop;
    private MenuResurrection m_MenuResurrection;
    private MenuFreeCoinGem m_MenuFreeCoinGem;
    private MenuDaredevilPopup m_DaredevilPopup;
    private MenuSantaPopup m_SantaPopup;
    private MenuMonthlyPopup m_MonthlyPopup;
    private MenuMysteryCard m_MenuMysteryCard;
    private MenuMysteryCardPopup m_MenuMysteryCardPopup;
    private MenuCardCharacterUnlock m_MenuCardCharacterUnlock;
    [HideInInspector]
    public MenuMissionsComplete m_MissionComplete;  
    private MenuHighScore m_MenuHighScore;

    public GameObject ShadowBackgroundObject;
    public GameObject ResurrectionWhiteBack;
    public GameObject PaintSplat;
    public tk2dSprite PaintSplatTop;
    public tk2dSprite PaintSplatBottom;


    /// <summary>
    /// Awake runs before Start, so all menu references are filled before Start loads data and
    /// pushes the main menu. FindObjectOfType only returns active objects, so these lookups must
    /// run before the loop below deactivates the panels.
    /// </summary>
    void Awake()
    {
        // Make this script visible to all other scripts.
        Manager = this;

        // Key the drawing factors to the dpi of the device
        DrawingSettings.DetectDimensions();

        // Find all menus objects on the canvase.
        m_MenuDailyTask = FindObjectOfType(typeof(MenuDailyTask)) as MenuDailyTask;
        m_MenuDeath = FindObjectOfType(typeof(MenuDeath)) as MenuDeath;
        m_MenuMain = FindObjectOfType(typeof(MenuMain)) as MenuMain;
        m_MenuMain2 = FindObjectOfType(typeof(MenuMain2)) as MenuMain2;
        m_MenuCharacterSelect = FindObjectOfType(typeof(MenuCharacterSelect)) as MenuCharacterSelect;
        m_MenuMissions = FindObjectOfType(typeof(MenuMissions)) as MenuMissions;
        m_MenuSettings = FindObjectOfType(typeof(MenuOptions)) as MenuOptions;
        m_MenuPlay = FindObjectOfType(typeof(MenuPlay)) as MenuPlay;
        m_MenuShop = FindObjectOfType(typeof(MenuShop)) as MenuShop;
        m_MenuPause = FindObjectOfType(typeof(MenuPause)) as MenuPause;
        m_MenuResurrection = FindObjectOfType(typeof(MenuResurrection)) as MenuResurrection;
        m_MenuNotEnoughGems = FindObjectOfType(typeof(MenuNotEnoughGems)) as MenuNotEnoughGems;
        m_MenuNotEnoughCoins = FindObjectOfType(typeof(MenuNotEnoughCoins)) as MenuNotEnoughCoins;
        m_MenuFreeCoinGem = FindObjectOfType(typeof(MenuFreeCoinGem)) as MenuFreeCoinGem;
        m_DaredevilPopup = FindObjectOfType(typeof(MenuDaredevilPopup)) as MenuDaredevilPopup;
        m_SantaPopup = FindObjectOfType(typeof(MenuSantaPopup)) as MenuSantaPopup;
        m_MissionComplete = FindObjectOfType(typeof(MenuMissionsComplete)) as MenuMissionsComplete;
        m_MenuHighScore = FindObjectOfType(typeof(MenuHighScore)) as MenuHighScore;
        m_MonthlyPopup = FindObjectOfType(typeof(MenuMonthlyPopup)) as MenuMonthlyPopup;
        m_MenuMysteryCard = FindObjectOfType(typeof(MenuMysteryCard)) as MenuMysteryCard;
        m_MenuMysteryCardPopup = FindObjectOfType(typeof(MenuMysteryCardPopup)) as MenuMysteryCardPopup;
        m_MenuCardCharacterUnlock = FindObjectOfType(typeof(MenuCardCharacterUnlock)) as MenuCardCharacterUnlock;
        

        // Hide all the menus when the game starts.
        foreach (UIPanel panel in FindObjectsOfType(typeof(UIPanel)) as UIPanel[])
        {            
            NGUITools.SetActive(panel.gameObject, false);
        }

        // Prepare multiple copies of environment piece objects for recycling.
        BMXEnvironmentManager.Instance.Initialise();
    }

    /// <summary>
    /// Does nothing unless GameData.IsPaused. Otherwise it pops the top menu, which shows the menu
    /// beneath it, and then starts the play menu's resume countdown.
    /// </summary>
    public void ResumeGame()
    {
        if (GameData.IsPaused)
        {
            Manager.PopMenu();
            Manager.SetPlayResumeCountdown();
        }
    }

	// Use this for initialization
	void Start () 
    {
        // Set the size of the paint splat on the text to cover the background from top to bottom regardless of resolution.
        SetPaintSplatSize();

        // Load Game Data and Display Main Menu.
        LoadGameData();
        DisplayMainMenu();
        
        if(Debug.isDebugBuild)
        {
            AVMsgBox.Show("Debug Mode!", "You're currently in development mode! In-App Purchases are free and there's a sweet FPS counter down the bottom left!");
        }
	}
    

    /// <summary>
    /// Unity calls this with focus false when the app goes to the background. The pause menu is
    /// pushed only during play, with no dialog and none of the three popups open, and only once per
    /// focus loss.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        // This happens on Home button presses and anything that sends the app into the background.
        if (!focus && GameData.GameState == GameState.Playing && !AVMsgBox.IsShowingDialog()
            && !Manager.m_MenuNotEnoughGems.IsPanelShowing() && !Manager.m_MenuNotEnoughCoins.IsPanelShowing()
            && !Manager.m_MenuResurrection.IsPanelShowing() && !paused)
        {
            paused = true;
            DisplayPauseMenu();
        }

        // This happens when the app comes back from the background either by pressing the Home button or an incoming phone call etc.
        if (focus)
        {
            paused = false;
        }
    }




    #region INITIALISATION
    /// <summary>
    /// Worked example: on a 1080x1920 screen curSize is about 1.778, so each splat's x scale is
    /// multiplied by 1.667/1.778, about 0.94. On a 768x1024 screen the ratio is about 1.333, so the
    /// factor is 1.25. Only x changes, and nothing happens unless both sprites are assigned.
    /// </summary>
    void SetPaintSplatSize()
    {
        if (PaintSplatBottom != null && PaintSplatTop != null)
        {
            // Determine how much bigger the width is - 'target' height / width
            float targetSize = 1.6666666f;
            // The cast makes this a float division, so the ratio keeps its fractional part.
            float curSize = (float)Screen.height / Screen.width;

            // Scale splats to size
            Vector3 topscale = PaintSplatTop.scale;
            topscale.x = PaintSplatTop.scale.x * (targetSize / curSize);

            Vector3 bottomscale = PaintSplatBottom.scale;
            bottomscale.x = PaintSplatBottom.scale.x * (targetSize / curSize);
            PaintSplatBottom.scale = bottomscale;
            PaintSplatTop.scale = topscale;
        }
    }
    #endregion


	/// <summary>
	/// Escape (the Android back button) and P both go to the menu on top of the stack, which
	/// decides what "back" means. With an empty stack the key press is ignored.
	/// </summary>
	void Update () 
    {
        //Escape and P key menu control
        if (Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.P))
        {
            if(MenuStack.Count > 0)
            {
                MenuStack.Peek().OnBackButtonPressed();
            }
        } 
	}

    #region GAME DATA
    /// <summary>
    /// Copies the saved options into GameData. PlayGame and RestartGame call it again, so a new run
    /// picks up options changed in the settings menu.
    /// </summary>
    void LoadGameData()
    {
        GameData.LoadSavedData();

        // Load Options
        GameData.OptionSensitivity = PlayerData.Sensitivity;
        GameData.OptionSoundVolume = PlayerData.Sound;
        GameData.OptionMusicVolume = PlayerData.Music;
    }

    /// <summary>
    /// Works in the opposite direction to LoadGameData, writing the current GameData options back
    /// to PlayerData.
    /// </summary>
    void SaveGameData()
    {
        // Save Options
        PlayerData.Sensitivity = GameData.OptionSensitivity;
        PlayerData.Sound = GameData.OptionSoundVolume;
        PlayerData.Music = GameData.OptionMusicVolume;
    }
    #endregion

    #region IAP
    /// <summary>
    /// Example: with 500 coins, a cost of 300 leaves 200 in both PlayerData.Coins and
    /// GameData.CoinsToSpend and plays the upgrade sound. A cost equal to the balance is allowed
    /// and leaves 0. With 100 coins nothing changes and NO_CURRENCY is returned.
    /// </summary>
    public PurchaseResult CanSpendAmountAndPurchase(int moneyVal)
    {
        int current = PlayerData.Coins;
        if (current >= moneyVal)
        {
            current -= moneyVal;
            PlayerData.Coins = current;
            GameData.CoinsToSpend = current;
            GameAudioController.PlayShopUpgrade();
            return PurchaseResult.HAS_ENOUGH_GOLD;
        }
        return PurchaseResult.NO_CURRENCY;
    }

    public MenuPlay GetMenuPlay()
    {
        return m_MenuPlay;
    }

    /// <summary>
    /// Same rules as the coin version, applied to PlayerData.Gems and GameData.GemsToSpend.
    /// </summary>
    public PurchaseResult CanSpendGemAmountAndPurchase(int gemVal)
    {
        int current = PlayerData.Gems;
        if (current >= gemVal)
        {
            current -= gemVal;
            PlayerData.Gems = current;
            GameData.GemsToSpend = current;
            GameAudioController.PlayShopUpgrade();
            return PurchaseResult.HAS_ENOUGH_GEMS;
        }
        return PurchaseResult.NO_CURRENCY;
    }

    void AlertToMoreCoinsScreen()
    {
        DisplayMoreCoinsMenu();
    }
    #endregion

    #region MENU MANAGEMENT
    public override void DisplayMainMenu()
    {
        if (!shownMainMenu)
        {
            shownMainMenu = true;
            PushMenu(m_MenuMain);
        }
        else
        {
            PushMenu(m_MenuMain2);
        }
    }

    public override void DisplayCharacterSelect()
    {
        PushMenu(m_MenuCharacterSelect);
    }

    /// <summary>
    /// BikesOnClick is called after the push, so the character select menu is already shown when it
    /// switches to the bikes view.
    /// </summary>
    public override void DisplayCharacterSelect(bool showBoard)
    {
        PushMenu(m_MenuCharacterSelect);
        if(showBoard)
            m_MenuCharacterSelect.BikesOnClick();
    }
    
    /// <summary>
    /// The not-enough popups are shown and hidden directly and never enter the stack. That is why
    /// OnApplicationFocus and DisplayPauseMenu check them explicitly.
    /// </summary>
    public override void DisplayNotEnoughGemsMenu()
    {
        m_MenuNotEnoughGems.Show();
    }

    public override void HideNotEnoughGemsMenu()
    {
        m_MenuNotEnoughGems.Hide();
    }

    public override void DisplayNotEnoughCoinsMenu(int amount)
    {
        m_MenuNotEnoughCoins.Show(amount);
    }

    public override void HideNotEnoughCoinsMenu()
    {
        m_MenuNotEnoughCoins.Hide();
    }

    public override void DisplaySettingsMenu()
    {
        PushMenu(m_MenuSettings);
    }

    public override void DisplayDailyTaskMenu()
    {
        PushMenu(m_MenuDailyTask);
    }

    public override void DisplayLevelEndMenu()
    {
        PushMenu(m_MenuDeath);
    }
    
    public override void DisplayMissionsMenu()
    {
        PushMenu(m_MenuMissions);
    }
    
    public override void DisplayMoreCoinsMenu()
    {
    }

    /// <summary>
    /// Pause is not pushed over the not-enough-gems popup or the resurrection menu.
    /// </summary>
    public override void DisplayPauseMenu()
    {
        if(!Manager.m_MenuNotEnoughGems.IsPanelShowing() && !Manager.m_MenuResurrection.IsPanelShowing())
            PushMenu(m_MenuPause);
    }

    public override void DisplayPlayMenu()
    {
        PushMenu(m_MenuPlay);
    }

    /// <summary>
    /// Example: coinOrGem 1 pushes the shop and then calls GemsOnClick(screenFrom). The push comes
    /// first in every branch, so the shop is shown before it scrolls.
    /// </summary>
    public override void DisplayShopMenu(int coinOrGem, string screenFrom)
    {
        // Display the shops menu and specifically scroll to gem shop, coins shop or nothing.
        if (coinOrGem == gem)
        {
            PushMenu(m_MenuShop);
            m_MenuShop.GemsOnClick(screenFrom);
        }
        else if (coinOrGem == coin)
        {
            PushMenu(m_MenuShop);
            m_MenuShop.CoinsOnClick(screenFrom);
        }
        else
        {
            PushMenu(m_MenuShop);
        }
    }

    /// <summary>
    /// Goes to the ad video manager instead of pushing a menu. The argument is passed through
    /// unchanged.
    /// </summary>
    public override void DisplayFreeCoinsGemsMenu()
    {
        AVAdColonyManager.Instance.AttemptShowVideo(3);
    }

    public override void DisplayFriendsMenu()
    {
    }

    /// <summary>
    /// When hide is true, PushMenuNoHide leaves the menu beneath visible; when false, PushMenu
    /// hides it. DisplayMenuMysteryCardPopup uses the opposite mapping for its flag.
    /// </summary>
    public override void DisplayDaredevilPopup(bool hide)
    {
        if (hide)
            PushMenuNoHide(m_DaredevilPopup);
        else
            PushMenu(m_DaredevilPopup);
    }

    public override void DisplaySantaPopup(bool hide)
    {
        if (hide)
            PushMenuNoHide(m_SantaPopup);
        else
            PushMenu(m_SantaPopup);
    }

    public override void DisplayMonthlyPopup()
    {
        PushMenu(m_MonthlyPopup);
    }

    /// <summary>
    /// PopMenu(false) removes the top menu without showing the one beneath it. With a mystery box,
    /// the completion menu is only recorded, and a later PopMenu(true) from the menu above it shows
    /// it.
    /// </summary>
    public override void DisplayMissionCompleteMenu(bool gotMysteryBox)
    {
        PopMenu(false);
        if (!gotMysteryBox)
            PushMenu(m_MissionComplete);
        else
            PushDontShowMenu(m_MissionComplete);
    }

    public override void DisplayMenuHighScore(bool gotMysteryBox)
    {
        PopMenu(false);
        if (!gotMysteryBox)
            PushMenu(m_MenuHighScore);
        else
            PushDontShowMenu(m_MenuHighScore);
    }

    /// <summary>
    /// The shop and character select are hidden but stay on the stack, so CheckShop or a later pop
    /// can show them again.
    /// </summary>
    public override void DisplayMenuMysteryCard(bool gotSanta)
    {
        m_MenuShop.Hide();
        m_MenuCharacterSelect.Hide();
        if (!gotSanta)
            PushMenu(m_MenuMysteryCard);
        else
            PushDontShowMenu(m_MenuMysteryCard);
    }
    public override void DisplayMenuMysteryCard()
    {
        m_MenuShop.Hide();
        m_MenuCharacterSelect.Hide();
        PushMenu(m_MenuMysteryCard);
    }

    public override void DisplayMenuMysteryCardPopup(bool hide)
    {
        if (!hide)
            PushMenuNoHide(m_MenuMysteryCardPopup);
        else
            PushMenu(m_MenuMysteryCardPopup);
    }

    /// <summary>
    /// The character is set before the push, so the menu already has it when Show runs.
    /// </summary>
    public override void DisplayMenuCardCharacterUnlock(Tokens.TokenType UnlockedCharacterType)
    {
        m_MenuCardCharacterUnlock.SetCharacter(UnlockedCharacterType);
        PushMenu(m_MenuCardCharacterUnlock);
    }

    /// <summary>
    /// Records the menu without hiding the current top, applying ShowMenu's settings, or calling
    /// Show. Pushing the menu that is already on top is ignored.
    /// </summary>
    void PushDontShowMenu(IMenu menu)
    {
        if (MenuStack.Count > 0)
        {
            IMenu last = MenuStack.Peek();
            if (last == menu) return;
        }

        MenuStack.Push(menu);
    }

    /// <summary>
    /// Pushing the menu already on top does nothing, which prevents duplicate entries from repeated
    /// calls. A null top is skipped instead of hidden.
    /// </summary>
    void PushMenu(IMenu menu)
    {
        if (MenuStack.Count > 0)
        {   
            IMenu last = MenuStack.Peek();
            if (last == menu) return;
            if (last != null) last.Hide();
        }

        MenuStack.Push(menu);
        ShowMenu(menu);
    }
    /// <summary>
    /// Same as PushMenu except the previous top stays visible underneath, for popups drawn over
    /// another menu.
    /// </summary>
    void PushMenuNoHide(IMenu menu)
    {
        if (MenuStack.Count > 0)
        {
            IMenu last = MenuStack.Peek();
            if (last == menu) return;
        }

        MenuStack.Push(menu);
        ShowMenu(menu);
    }

    /// <summary>
    /// Waits the given number of seconds and then shows the menu, without touching the stack.
    /// </summary>
    IEnumerator ShowMenuAfterSeconds(IMenu menu, float time)
    {
        yield return new WaitForSeconds(time);

        ShowMenu(menu);
    }

    /// <summary>
    /// Each flag both turns its effect on and off, so the shadow, splat, filter and music always
    /// match the menu being shown, not the previous one. ShadowBackgroundObject, PaintSplat and
    /// lowPassFilter must be assigned, or this throws.
    /// </summary>
    void ShowMenu(IMenu menu)
    {
        if (menu.RequiresShadowBackground == true)
            ShadowBackgroundObject.SetActive(true);
        else
            ShadowBackgroundObject.SetActive(false);

        if (menu.RequiresPaintSplat == true)
            PaintSplat.SetActive(true);
        else
            PaintSplat.SetActive(false);

        if (menu.RequiresAudioFilter == true)
            lowPassFilter.enabled = true;
        else
            lowPassFilter.enabled = false;

        if (menu.ShouldPlayMusic == true)
            GameAudioController.ResumeMusic();
        else
            GameAudioController.PauseMusic();
        menu.Show();
    }

    public override void PopMenu()
    {
        PopMenu(true);
    }

    /// <summary>
    /// Needs at least two entries. It pops the top to look at the entry beneath, shows the shop if
    /// that entry is the shop, or shows character select if the top is not the shop, and then
    /// pushes the top back so the stack is unchanged.
    /// </summary>
    public void CheckShop()
    {
        if (MenuStack.Count > 1)
        {
            IMenu curMenu = MenuStack.Pop();
            IMenu nextMenu = MenuStack.Peek();

            if (nextMenu != null && nextMenu.GetType() == typeof(MenuShop))
            {
                m_MenuShop.Show();
            }


            if (nextMenu != null && nextMenu.GetType() == typeof(MenuCharacterSelect) && curMenu != null && curMenu.GetType() != typeof(MenuShop))
            {
                m_MenuCharacterSelect.Show();
            }

            MenuStack.Push(curMenu);
        }
    }

    /// <summary>
    /// Empties the stack without hiding any menu. Because the main menu was already shown once at
    /// startup, the push here is m_MenuMain2.
    /// </summary>
    public void ClearToMainMenu()
    {
        MenuStack.Clear();
        DisplayMainMenu();
    }

    /// <summary>
    /// Pops and hides entries until one is left. The remaining bottom menu is not shown again.
    /// </summary>
    public void ClearToZero()
    {
        while (MenuStack.Count > 1)
        {
            PopMenu(false);
        }
    }

    #endregion




    #region MENU CALLBACKS
    public void ResetPlay()
    {
        m_MenuPlay.Reset();
    }

    /// <summary>
    /// With showNextMenu false the caller must push or show something itself, as the mission,
    /// high-score and death flows do. With true and an empty stack the app quits.
    /// </summary>
    public void PopMenu(bool showNextMenu)
    {
        if (MenuStack.Count > 0)
        {
            IMenu cur = MenuStack.Pop();
            if (cur != null) cur.Hide();

            if(showNextMenu)
            {
                if (MenuStack.Count > 0)
                {
                    cur = MenuStack.Peek();
                    if (cur != null) ShowMenu(cur);
                }
                else
                {
                    // Kick the user out if no more menus are available.
                    // This will most likely happen on Android if the Back button is pressed from the main menu.
                    Application.Quit();
                }
            }
        }
    }

    /// <summary>
    /// The coroutine runs on m_MenuPlay, so it stops if that object is disabled or destroyed.
    /// </summary>
    public void SetPlayResumeCountdown()
    {
        m_MenuPlay.StartCoroutine(m_MenuPlay.WaitForPauseResume());
    }
    #endregion

    #region ADVERTISING
    public void OnShowDynamicAdvert()
    {
    }

    public void OnDestroyDynamicAdvert()
    {
    }
    #endregion

    #region NOTIFICATIONS
    public void SendNotification(string title, string message)
    {
        m_MenuPlay.ShowNotification(title, message);
    }

    public void SendLetterNotification()
    {
        m_MenuPlay.DisplayLetterNotification();
    }
    #endregion

    #region PLAY CALLBACKS
    public void OnDeathOccurred()
    {
        m_MenuPlay.HidePauseButton();
    }
    public void OnHideStartingConsumables()
    {
        m_MenuPlay.ShowPause();
    }
    /// <summary>
    /// Each resurrection adds 1 to the revive missions and the resurrect achievements.
    /// </summary>
    public void OnResurrectionUsed()
    {
        Mission.AddProgressToMissions(MissionType.Revive, 1);
        Achievements.AddProgressToAchievements(AchievementType.Resurrect, 1);
    }
    public void OpenResurrectionMenu()
    {
        PushMenu(m_MenuResurrection);
    }
    /// <summary>
    /// Activates the white overlay and fades it from alpha 0 to 1 over 0.2 seconds.
    /// </summary>
    public void OpenResurrectionWhiteBack()
    {
        ResurrectionWhiteBack.SetActive(true);
        StartCoroutine(TweenAlpha(ResurrectionWhiteBack, 0f, 1f, 0.2f, null));
    }

    /// <summary>
    /// Elapsed time stops counting while the game is paused. If the state leaves both Playing and
    /// Pause, the coroutine exits without calling onComplete, so the overlay is then not
    /// deactivated.
    /// </summary>
    IEnumerator TweenAlpha(GameObject go, float startAlpha, float endAlpha, float time, System.Action onComplete)
    {
        float t = 0;
        Color col = go.GetComponent<tk2dSprite>().color;
        col.a = startAlpha;
        while (t < time)
        {
            if (GameData.GameState != GameState.Pause)
                t += Time.deltaTime;
            if(GameData.GameState != GameState.Playing && GameData.GameState != GameState.Pause)
                yield break;
            // Example: fading 0 to 1 over 0.2 s gives (0-1)/0.2 = -5, so alpha rises by 5 times
            // each frame's deltaTime and reaches about 1 after 0.2 s.
            if (GameData.GameState != GameState.Pause)
                col.a -= (((startAlpha - endAlpha) / time) * Time.deltaTime);
            go.GetComponent<tk2dSprite>().color = col;
            
            yield return new WaitForEndOfFrame();
        }
        if (onComplete != null) onComplete();
    }
    public void CloseResurrectionWhiteBack()
    {
        StartCoroutine(TweenAlpha(ResurrectionWhiteBack, 1f, 0f, 0.2f, delegate
        {
            ResurrectionWhiteBack.SetActive(false);
        }));
    }
    /// <summary>
    /// From here on these methods pass HUD updates to the play menu, so gameplay code needs only
    /// NMenuManager.Manager.
    /// </summary>
    public void UpdateCoinDisplay()
    {
        m_MenuPlay.UpdateCoinDisplay();
    }
    public void UpdateMultiplier()
    {
        m_MenuPlay.UpdateMultiplier();
    }
    public void UpdateGliderDisplay(PlayerState currentState, float timeRemaining)
    {
        m_MenuPlay.UpdateGliderDisplay(currentState, timeRemaining);
    }
    public void ShowGliderDisplay()
    {
        m_MenuPlay.ShowGliderMeter();
    }
    public void ShowTapGlider()
    {
        m_MenuPlay.ShowHillTutorial();
    }
    public void HideTapGlider()
    {
        m_MenuPlay.HideHillTutorial();
    }
    public void ShowTiltGlider()
    {
        m_MenuPlay.ShowGliderTutorial();
    }
    public void HiderTiltGlider()
    {
        m_MenuPlay.HideGliderTutorial();
    }
    public void HideGliderMeter()
    {
        m_MenuPlay.HideGliderMeter();
    }
    public void ShowDeathRocketTilt()
    {
        m_MenuPlay.ShowDeathRocketTilt();
    }
    public void HideDeathRocketTilt()
    {
        m_MenuPlay.HideDeathRocketTilt();
    }
    public void TapGlider(PlayerState currentState)
    {
        m_MenuPlay.TapGlider(currentState);
    }
    #endregion

    #region MENU CALLBACKS
    /// <summary>
    /// Like the mission and high-score flows: the top is popped without showing the next menu, and
    /// with a mystery box the death menu is only recorded to be shown later.
    /// </summary>
    public void OnDeathMenuShow(bool gotMysteryBox)
    {
        PopMenu(false);
        if (!gotMysteryBox)
            DisplayLevelEndMenu();
        else
            PushDontShowMenu(m_MenuDeath);
    }

    /// <summary>
    /// Reloads options, starts a new run on the scene's csGranRun (which must exist), then pushes
    /// the play menu.
    /// </summary>
    public void PlayGame()
    {
        LoadGameData();
        csGranRun run = FindObjectOfType(typeof(csGranRun)) as csGranRun;
        run.StartNewGame();
        DisplayPlayMenu();
    }

    public void RestartGame()
    {
        LoadGameData();
        csGranRun run = FindObjectOfType(typeof(csGranRun)) as csGranRun;
        run.RunAgain();
    }

    /// <summary>
    /// Ends the run and sets the game state to MainMenu. The menu stack is left for the caller to
    /// change.
    /// </summary>
    public void EndGame()
    {
        csGranRun run = FindObjectOfType(typeof(csGranRun)) as csGranRun;
        run.EndGame();

        GameData.GameState = GameState.MainMenu;
    }
    #endregion






}
