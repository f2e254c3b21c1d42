public enum SettlementResult
{
	Fail = 0,	//失败
	FAIL = Fail,
	Win = 1,	//胜利
}
