public class MonsterRef
{
	public int id;
	public string res = string.Empty;
}
