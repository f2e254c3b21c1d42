/// <summary>
/// Row for one level step; PowePotUIInfo looks steps up by level.
/// </summary>
public class PowerFurnLevelStepRef
{
	public int level;
	/// <summary>
	/// 升到本级要的材料数与金币，本级的属性值
	/// </summary>
	public int num;
	public int coin;
	public int value;
}
