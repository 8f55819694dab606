/// <summary>
/// Death screen, which the tests see DisplayLevelEndMenu push; its behaviour is IMenu's.
/// </summary>
public class MenuDeath : IMenu
{
}
