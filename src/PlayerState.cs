/// <summary>
/// The rider's movement states; MenuPlay reacts only to Gliding.
/// </summary>
public enum PlayerState
{
    Riding,
    Gliding
}
