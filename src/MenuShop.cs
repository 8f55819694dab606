/*
 * Shop screen with gem and coin sections; a click shows exactly one of them and records the screen
 * it was opened from in ScreenFrom.
 */
using UnityEngine;

public class MenuShop : IMenu
{
    public GameObject GemsSection;
    public GameObject CoinsSection;
    public string ScreenFrom;

    public void GemsOnClick(string screenFrom)
    {
        ShowSection(GemsSection, screenFrom);
    }

    public void CoinsOnClick(string screenFrom)
    {
        ShowSection(CoinsSection, screenFrom);
    }

    void ShowSection(GameObject section, string screenFrom)
    {
        ScreenFrom = screenFrom;
        GemsSection.SetActive(section == GemsSection);
        CoinsSection.SetActive(section == CoinsSection);
    }
}
