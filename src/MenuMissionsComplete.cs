/// <summary>
/// Mission complete screen with only IMenu's default behaviour.
/// </summary>
public class MenuMissionsComplete : IMenu
{
}
