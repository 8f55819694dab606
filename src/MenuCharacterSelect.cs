/*
 * Character select screen; BikesOnClick swaps the characters page for the bikes page.
 */
using UnityEngine;

public class MenuCharacterSelect : IMenu
{
    public GameObject CharactersPage;
    public GameObject BikesPage;

    public void BikesOnClick()
    {
        CharactersPage.SetActive(false);
        BikesPage.SetActive(true);
    }
}
