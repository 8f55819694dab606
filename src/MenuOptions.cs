/// <summary>
/// Settings screen, the one DisplaySettingsMenu pushes; otherwise plain IMenu.
/// </summary>
public class MenuOptions : IMenu
{
}
