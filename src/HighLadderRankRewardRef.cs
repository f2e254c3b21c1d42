public class HighLadderRankRewardRef
{
	public int id;
}
