/// <summary>
/// Config row carrying only an id, listed in GSRewardRefTable.
/// </summary>
public class GSRewardRef
{
	public int id;
}
