/// <summary>
/// Card screen whose label shows the unlocked character's enum name, such as Santa.
/// </summary>
public class MenuCardCharacterUnlock : IMenu
{
    public UILabel CharacterLabel;

    public void SetCharacter(Tokens.TokenType character)
    {
        CharacterLabel.text = character.ToString();
    }
}
