/// <summary>
/// A guild rank row that holds only its id.
/// </summary>
public class GuildRankRef
{
	public int id;
}
