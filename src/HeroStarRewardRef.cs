/// <summary>
/// A hero star reward row that holds only its id.
/// </summary>
public class HeroStarRewardRef
{
	public int id;
}
