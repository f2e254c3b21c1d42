public class MonsterRef
{
	public int id;
}
