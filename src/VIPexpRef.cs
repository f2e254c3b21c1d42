/// <summary>
/// One VIP level row: limits and extra counts for that level, a yell flag, and expOffline as a
/// float.
/// </summary>
public class VIPexpRef
{
	public int level;
	public int exSpLimit;
	public int exGuildDonateTimes;
	public bool yell;
	public int buyGoldTimes;
	public int exWantedTimes;
	public int exArchTimes;
	public int exTaskUseTimes;
	public int buycost;
	public int dungeonSweep;
	public int exDungeonTimes;
	public float expOffline;
}
