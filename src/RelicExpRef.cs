public class RelicExpRef
{
	public int level;
	/// <summary>
	/// 从这一级升级所需的碎片数
	/// </summary>
	public int num;
}
