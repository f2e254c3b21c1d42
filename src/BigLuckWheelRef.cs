/// <summary>
/// A table row that holds an id and a wheelType value.
/// </summary>
public class BigLuckWheelRef
{
	public int id;
	public int wheelType;
}
