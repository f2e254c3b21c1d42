/// <summary>
/// An activity row: names and texts, times, reward, a path-find NPC, two system ids and an openLv.
/// </summary>
public class ActivitiesRef
{
	public int id;
	public int camp;
	public int indexId;
	public string name;
	public string actText;
	public string productName;
	public int actTimes;
	public int actRewards;
	public int functionType;
	public int pathfindNPC;
	public int sysIdOne;
	public int sysIdTwo;
	public int openLv;
}
