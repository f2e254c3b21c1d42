public class SkillRuneRef
{
	public int performanceID;
	public int runeId;
}
