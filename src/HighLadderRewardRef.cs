public class HighLadderRewardRef
{
	public int id;
	public int type;
}
