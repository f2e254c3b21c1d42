/// <summary>
/// A growth type row that holds only its id.
/// </summary>
public class GrowthTypeRef
{
	public int id;
}
