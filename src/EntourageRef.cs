public class EntourageRef
{
	public int id;
	public int needSoulId;
	public string petname;
}
