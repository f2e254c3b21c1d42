/// <summary>
/// A table row that holds an id and a needitem value.
/// </summary>
public class BossDekaronRef
{
	public int id;
	public int needitem;
}
