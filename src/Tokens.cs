public class Tokens
{
    // The characters that cards unlock.
    public enum TokenType
    {
        Santa,
        Daredevil
    }
}
