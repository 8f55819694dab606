/// <summary>
/// Second main menu; clearing the stack leaves it alone at the bottom.
/// </summary>
public class MenuMain2 : IMenu
{
}
