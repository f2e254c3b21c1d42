/// <summary>
/// Adventure store row; AdventureStoreInfo exposes its itemid as ItemId.
/// </summary>
public class AdventureStoreRef
{
	public int itemid;
}
