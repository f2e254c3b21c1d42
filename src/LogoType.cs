public enum LogoType
{
	FristTeam = 1,//开服队
	XXX = 2,//XXX
	YYY = 4,//YYY
}
