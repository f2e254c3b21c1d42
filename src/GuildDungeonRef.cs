public class GuildDungeonRef
{
	public int id;
	public string teamCopyName;
}
