/// <summary>
/// A passive skill row: its id and its des text.
/// </summary>
public class PassiveSkillRef
{
	public int id;
	public string des;
}
