/// <summary>
/// One suit config table row, of which only the id is kept.
/// </summary>
public class SuitConfigRef
{
	public int id;
}
