public class EntourageExpRef
{
	public int level;
	/// <summary>
	/// 升到下一级的经验
	/// </summary>
	public int exp;
}
