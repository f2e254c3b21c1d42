public enum SettlementResult
{
	Fail = 0,	//失败
	Win = 1,	//胜利
}
