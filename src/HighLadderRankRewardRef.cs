/// <summary>
/// A row with an id, a des text and an int reward; HighLadderRankRewardRefTable keeps a list of
/// them.
/// </summary>
public class HighLadderRankRewardRef
{
	public int id;
	public string des;
	public int reward;
}
