/// <summary>
/// Explicit action codes 4 to 8, then 86, 1327 and 1328, so the values between have no name.
/// </summary>
public enum RelicActionType
{
	AskForAllData = 4,
    AskForGet = 5,
    AskForUPgrade = 6,
	AskForActive = 7,
	AskForCancel = 8,
	
	AskFix = 86,//修复烙印


    AskSwordLv = 1327,
    AskSwordUp = 1328,

}
