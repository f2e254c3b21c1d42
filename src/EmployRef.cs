/// <summary>
/// An EmployRef config row; the class holds only its id.
/// </summary>
public class EmployRef
{
	public int id;
}
