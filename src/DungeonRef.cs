public class DungeonRef
{
	public int id;
	public int dungeonScene;
}
