public class MenuSantaPopup : IMenu
{
}
