/// <summary>
/// A config row that carries nothing but its integer id.
/// </summary>
public class CreateSettingRef
{
	public int id;
}
