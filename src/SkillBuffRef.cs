/// <summary>
/// A buff config row with id, name, icon, description, positive and clientShow flags.
/// </summary>
public class SkillBuffRef
{
	public int id;
	public string name;
	public string icon;
	public string des;
	public bool positive;
	public bool clientShow;
}
