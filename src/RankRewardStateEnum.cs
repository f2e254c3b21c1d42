public enum RankRewardStateEnum
{
	CAN = 1,	//已领
}
