/// <summary>
/// STATE_UNLOCKED is 0, so the default value reads as unlocked.
/// </summary>
public enum GPAchievementState
{
    STATE_UNLOCKED = 0,
    STATE_REVEALED = 1,
    STATE_HIDDEN = 2
}
