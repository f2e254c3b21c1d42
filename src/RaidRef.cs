/// <summary>
/// Config row for a raid: its id and its scene id.
/// </summary>
public class RaidRef
{
	public int id;
	public int sceneID;
}
