public class GuildLevelRef
{
	public int level;
}
