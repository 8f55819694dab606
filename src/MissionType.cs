/// <summary>
/// Mission kinds; Revive's progress is saved under the key MissionRevive.
/// </summary>
public enum MissionType
{
    Revive
}
