public enum RewardState
{
	CanGet = 1,			//可领取
	IsGoted = 2,		//已领取
	CannotGet = 3,	//不满足条件，不可领
	CannotGetAdvanceReward = 4,  //不可领取高级奖励
}
