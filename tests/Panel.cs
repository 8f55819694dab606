/// <summary>
/// Test helper: whether a menu's panel object is currently active.
/// </summary>
public static class Panel
{
    public static bool Shows<T>() where T : IMenu
    {
        return Scene.Get<T>().IsPanelShowing();
    }
}
