public class SkillPerformanceRef
{
	public int skillId;
}
