/// <summary>
/// A row with an id, a type, a des text, an int reward and a fragments count.
/// </summary>
public class HighLadderRewardRef
{
	public int id;
	public int type;
	public string des;
	public int reward;
	public int fragments;
}
