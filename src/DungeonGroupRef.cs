/// <summary>
/// One dungeon group row: name, icon, levels per difficulty, free times.
/// </summary>
public class DungeonGroupRef
{
	public int id;
	public int normalLev;
	public string name;
	public string icon;
	public int hardLev;
	public int heroLev;
	public int freeTimes;
	public int light;
}
