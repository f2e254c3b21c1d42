public class MilitaryLevelRef
{
	public int id;
	public int camp;
	public int level;
}
