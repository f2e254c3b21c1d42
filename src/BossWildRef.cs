public class BossWildRef
{
	public int id;
	public int bossId;
	public int distributionId;
}
