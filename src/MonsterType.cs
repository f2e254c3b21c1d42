/// <summary>
/// Explicit codes 0, 1, 2, 5, 9 and 10, so the values between have no name.
/// </summary>
public enum MonsterType
{
    Normal = 0,
    Elite = 1,
    Leader = 2,
    RareElite=5,
    ServerVest = 9,
    Dart=10
}
