/// <summary>
/// Three explicit action codes, 14, 18 and 1302, so the values between have no name.
/// </summary>
public enum RebornAction
{
    ASKREBORN = 14,
    GETREBORNTIMES = 18,
	GUILDDUNGEONREBORN = 1302,//公会副本复活
}
