/// <summary>
/// Achievement kinds; Achievements saves Resurrect's progress under the key AchievementResurrect.
/// </summary>
public enum AchievementType
{
    Resurrect
}
