/// <summary>
/// Not-enough-gems popup, with no additions to IMenu's behaviour.
/// </summary>
public class MenuNotEnoughGems : IMenu
{
}
