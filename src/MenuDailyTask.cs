/// <summary>
/// Daily task screen with no behaviour beyond IMenu's show, hide and back.
/// </summary>
public class MenuDailyTask : IMenu
{
}
