/// <summary>
/// Config row of a fortress, carrying only its id.
/// </summary>
public class FortressRef
{
	public int id;
}
