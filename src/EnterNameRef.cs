/// <summary>
/// A name-entry row: a prefix and the male and female name strings.
/// </summary>
public class EnterNameRef
{
	public int id;
	public string prefix;
	public string male;
	public string female;
}
