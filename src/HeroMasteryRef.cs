/// <summary>
/// A hero mastery row that holds only its id.
/// </summary>
public class HeroMasteryRef
{
	public int id;
}
