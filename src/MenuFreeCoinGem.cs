/// <summary>
/// Free coins and gems screen; it adds nothing to IMenu.
/// </summary>
public class MenuFreeCoinGem : IMenu
{
}
