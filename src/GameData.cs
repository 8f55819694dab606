/// <summary>
/// Game-wide static state: the current GameState, options, balances and multiplier. LoadSavedData
/// copies the saved coins and gems into the spendable balances; IsPaused is true only in Pause.
/// </summary>
public static class GameData
{
    public static GameState GameState = GameState.MainMenu;
    public static float OptionSensitivity;
    public static float OptionSoundVolume;
    public static float OptionMusicVolume;
    public static int CoinsToSpend;
    public static int GemsToSpend;
    public static int Multiplier = 1;

    public static bool IsPaused
    {
        get { return GameState == GameState.Pause; }
    }

    public static void LoadSavedData()
    {
        CoinsToSpend = PlayerData.Coins;
        GemsToSpend = PlayerData.Gems;
    }
}
