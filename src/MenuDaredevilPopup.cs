/// <summary>
/// Daredevil popup; IMenu supplies showing, hiding and popping it on back.
/// </summary>
public class MenuDaredevilPopup : IMenu
{
}
