/// <summary>
/// Mystery card popup; IMenu alone provides its show, hide and back.
/// </summary>
public class MenuMysteryCardPopup : IMenu
{
}
