public class SkillMainConfigRef
{
	public int skillId;
	public int skillRole;
}
