public class GuildDungeonRef
{
	public int id;
}
