public class CarnivalLevelRef
{
	public int id;
}
