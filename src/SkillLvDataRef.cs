public class SkillLvDataRef
{
	public int skillId;
	public int skillLv;
	public float powerOne;
	public int powerTwo;
}
