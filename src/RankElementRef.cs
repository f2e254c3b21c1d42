public class RankElementRef
{
	public int id;
}
