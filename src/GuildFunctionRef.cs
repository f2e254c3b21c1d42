/// <summary>
/// A guild function row with picture, name, GuildFunctionType, texts and two system ids.
/// </summary>
public class GuildFunctionRef
{
	public int id;
	public string pic;
	public string functionName;
	public GuildFunctionType type;
	public string text;
	public string tips;
	public int sysId;
	public int sysIdTwo;
}
