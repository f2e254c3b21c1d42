/// <summary>
/// A floor of the climbing tower and the scene it is fought in.
/// </summary>
public class BoxingClubRef
{
	public int id;
	public int sceneId;
	public string boxName;
	public int boxLevel;
	public int gs;
	public int customsReward;
	public int firstReward;
}
