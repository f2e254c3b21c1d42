public class SkillLvDataRef
{
	public int skillId;
	public int skillLv;
}
