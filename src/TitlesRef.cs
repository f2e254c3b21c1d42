public class TitlesRef
{
	public int id;
}
