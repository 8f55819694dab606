/// <summary>
/// Monthly popup; the tests see it hide the screen beneath it.
/// </summary>
public class MenuMonthlyPopup : IMenu
{
}
