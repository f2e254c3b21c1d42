/// <summary>
/// A guild red box row with its id, spend and giveNumVal.
/// </summary>
public class GuildRedBoxRef
{
	public int id;
	public int spend;
	public int giveNumVal;
}
