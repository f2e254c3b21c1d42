public class SkillMainLvRef
{
	public int skillId;
	public int skillLv;
}
