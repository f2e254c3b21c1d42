public class MonsterDistributionRef
{
	public int id;
	public int sceneId;
}
