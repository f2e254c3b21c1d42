/// <summary>
/// Per-level row: experience plus daily reward, reset cost, coin and experience values.
/// </summary>
public class PlayerExpRef
{
	public int level;
	public int exp;
	public int dailyReward;
	public int resetDailyCost;
	public int dailyCoin;
	public int dailyExp;
}
