/// <summary>
/// One tips row, which holds a single tips string and no id.
/// </summary>
public class TipsRef
{
	public string tips;
}
