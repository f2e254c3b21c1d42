/// <summary>
/// A config row holding a single integer id field.
/// </summary>
public class PetsPropertyRef
{
	public int id;
}
