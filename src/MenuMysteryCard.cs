/// <summary>
/// Mystery card screen whose behaviour is IMenu's, unchanged.
/// </summary>
public class MenuMysteryCard : IMenu
{
}
