/// <summary>
/// The game's phase; Pause is the only one IsPaused counts as paused.
/// </summary>
public enum GameState
{
    MainMenu,
    Playing,
    Pause
}
