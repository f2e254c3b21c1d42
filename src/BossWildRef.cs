/*
 * A field boss row: ids, name, description, shown rewards, BossType and bossNum.
 */
using System.Collections.Generic;

public class BossWildRef
{
	public int id;
	public int bossId;
	public int distributionId;
	public string name = string.Empty;
	public string des = string.Empty;
	public List<int> rewardShow = new List<int>();
	public BossType bossType;
	public int bossNum;
}
