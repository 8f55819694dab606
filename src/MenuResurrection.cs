public class MenuResurrection : IMenu
{
}
