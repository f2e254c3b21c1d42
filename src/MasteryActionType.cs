/// <summary>
/// Two explicit action codes, 9 and 10, so 0 matches neither member.
/// </summary>
public enum MasteryActionType
{
    AskForAllData = 9,
    AskForUPgrade = 10,
}
