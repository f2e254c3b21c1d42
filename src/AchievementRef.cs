/// <summary>
/// A row of the achievement table, holding only its id.
/// </summary>
public class AchievementRef
{
	public int id;
}
