/// <summary>
/// Arena reward row: an id and two rank level values.
/// </summary>
public class ArenaRewardRef
{
	public int id;
	public int rankLeveEleven;
	public int rankLeveTwelve;
}
