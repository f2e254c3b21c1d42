public class MilitarySkillRef
{
	public int id;
	public int level;
	public int skill;
}
