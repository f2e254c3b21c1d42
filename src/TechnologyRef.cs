public class TechnologyRef
{
	public int id;
}
