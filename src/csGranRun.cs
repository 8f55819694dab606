using UnityEngine;

public class csGranRun : MonoBehaviour
{
    public bool Running;

    public void StartNewGame()
    {
        NMenuManager.Manager.ResetPlay();
        Running = true;
        GameData.GameState = GameState.Playing;
    }

    // From the death screen: it goes, and the reset play screen comes back.
    public void RunAgain()
    {
        NMenuManager.Manager.PopMenu(false);
        StartNewGame();
        NMenuManager.Manager.DisplayPlayMenu();
    }

    public void EndGame()
    {
        Running = false;
    }
}
