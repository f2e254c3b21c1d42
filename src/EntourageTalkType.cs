/// <summary>
/// The talk type that keys each hero talk step and the step lookup.
/// </summary>
public enum EntourageTalkType
{
}
