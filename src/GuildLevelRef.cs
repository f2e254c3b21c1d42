/// <summary>
/// A guild level row with its maxPlayers cap and experience value.
/// </summary>
public class GuildLevelRef
{
	public int level;
	public int maxPlayers;
	public int experience;
}
