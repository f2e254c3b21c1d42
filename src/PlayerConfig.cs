public class PlayerConfig
{
	public int id;
	public string name;
	public string res_head_Icon;
}
