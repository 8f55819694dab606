/// <summary>
/// High score screen relying wholly on IMenu for show, hide and back.
/// </summary>
public class MenuHighScore : IMenu
{
}
