public class BattleFieldRef
{
	public int id;
	public int warScence;
}
