/// <summary>
/// First main menu; Scene.Build gives it a paint splat, and at startup only its panel shows.
/// </summary>
public class MenuMain : IMenu
{
}
