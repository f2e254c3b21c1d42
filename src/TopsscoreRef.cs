/// <summary>
/// One Topsscore row: sscore, label, pic, type and star.
/// </summary>
public class TopsscoreRef
{
	public int sscore;
	public string label;
	public string pic;
	public int type;
	public int star;
}
