/// <summary>
/// A row of the achievement type table, holding only its id.
/// </summary>
public class AchieveTypeRef
{
	public int id;
}
