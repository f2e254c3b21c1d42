/// <summary>
/// A table row that holds only an id.
/// </summary>
public class BigMapRef
{
	public int id;
}
