/// <summary>
/// Thirteen members with implicit values, so Name is 0 and LearderTag is 12.
/// </summary>
public enum FlagType
{
    Name,
    GuildName,
    VIPLevel,
    PKLevel,
    PKTitle,
    TaskTag,
    Bubble,
    BloodSlider,
    Title,
    CollectProgress,
    CountDown,
    TipEffect,
    LearderTag,
}
