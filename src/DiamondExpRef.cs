public class DiamondExpRef
{
	public int diamondLv;
	/// <summary>
	/// 升到下一级的经验
	/// </summary>
	public int exp;
}
