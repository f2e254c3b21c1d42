/// <summary>
/// Links one relic level to its skill id.
/// </summary>
public class RelicLevelSkillStepRef
{
	public int level;
	public int skillId;
}
