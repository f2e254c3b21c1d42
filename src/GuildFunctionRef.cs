public class GuildFunctionRef
{
	public int id;
}
