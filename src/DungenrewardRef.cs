/// <summary>
/// A DungenrewardRef config row; the class holds only its id.
/// </summary>
public class DungenrewardRef
{
	public int id;
}
