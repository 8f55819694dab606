/// <summary>
/// Not-enough-coins popup; Show(int) writes the amount to its label before showing.
/// </summary>
public class MenuNotEnoughCoins : IMenu
{
    public UILabel AmountLabel;

    public void Show(int amount)
    {
        AmountLabel.text = amount.ToString();
        Show();
    }
}
