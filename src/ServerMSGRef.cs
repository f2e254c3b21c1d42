/// <summary>
/// A ServerMSGRef row that holds an id and its description text.
/// </summary>
public class ServerMSGRef
{
	public int id;
	public string des;
}
