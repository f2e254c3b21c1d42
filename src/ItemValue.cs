/// <summary>
/// An item id and a count.
/// </summary>
public class ItemValue
{
	public int eid;
	public int count;

	public ItemValue()
	{
	}

	public ItemValue(int _eid, int _count)
	{
		eid = _eid;
		count = _count;
	}
}
