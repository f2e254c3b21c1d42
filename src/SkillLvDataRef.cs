/// <summary>
/// A row giving a skill's two power values at one skill level.
/// </summary>
public class SkillLvDataRef
{
	public int skillId;
	public int skillLv;
	/// <summary>
	/// 威力：智力系数与固定值
	/// </summary>
	public float powerOne;
	public float powerTwo;
}
