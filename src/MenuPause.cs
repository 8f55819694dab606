/// <summary>
/// Pause screen: showing it sets the Pause state, and back resumes the game.
/// </summary>
public class MenuPause : IMenu
{
    public override void Show()
    {
        base.Show();
        GameData.GameState = GameState.Pause;
    }

    public override void OnBackButtonPressed()
    {
        NMenuManager.Manager.ResumeGame();
    }
}
