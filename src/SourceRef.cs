public class SourceRef
{
	public int id;
}
