public class PassiveSkillRef
{
	public int id;
}
