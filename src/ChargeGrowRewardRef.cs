/// <summary>
/// A growth-fund row: id, the level ChargeGrowInfo needs, and its drop id.
/// </summary>
public class ChargeGrowRewardRef
{
	public int id;
	public int level;
	public int reward;
}
