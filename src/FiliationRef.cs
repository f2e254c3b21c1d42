public class FiliationRef
{
	public int id;
	public int entourageId;
}
