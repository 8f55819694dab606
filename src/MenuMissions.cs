/// <summary>
/// Missions screen; showing, hiding and back come unchanged from IMenu.
/// </summary>
public class MenuMissions : IMenu
{
}
