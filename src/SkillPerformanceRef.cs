/// <summary>
/// Holds one skill's id and its list of process effect strings.
/// </summary>
public class SkillPerformanceRef
{
	public int skillId;
	public System.Collections.Generic.List<string> processEffectList;
}
