/// <summary>
/// A hero mastery level row that holds only its level.
/// </summary>
public class HeroMasteryLevelRef
{
	public int level;
}
