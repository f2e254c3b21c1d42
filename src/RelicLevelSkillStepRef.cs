public class RelicLevelSkillStepRef
{
	public int level;
}
