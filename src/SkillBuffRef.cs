public class SkillBuffRef
{
	public int id;
}
