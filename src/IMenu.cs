using UnityEngine;

public abstract class IMenu : MonoBehaviour
{
    // What the menu needs around it while it shows; set per menu in the scene.
    public bool RequiresShadowBackground;
    public bool RequiresPaintSplat;
    public bool RequiresAudioFilter;
    public bool ShouldPlayMusic;

    public virtual void Show()
    {
        NGUITools.SetActive(PanelObject(), true);
    }

    public virtual void Hide()
    {
        NGUITools.SetActive(PanelObject(), false);
    }

    public bool IsPanelShowing()
    {
        return PanelObject().activeSelf;
    }

    GameObject PanelObject()
    {
        return gameObject.GetComponent<UIPanel>().gameObject;
    }

    // Back goes down the stack; from the main menu that ends the game.
    public virtual void OnBackButtonPressed()
    {
        NMenuManager.Manager.PopMenu();
    }
}
