public class DungeonGroupRef
{
	public int id;
	public int normalLev;
}
