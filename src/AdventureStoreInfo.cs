/*
 * An item of the adventure store, over its adventureStore config row.
 */
public class AdventureStoreInfo
{
    protected AdventureStoreRef curRef;

    public AdventureStoreInfo(AdventureStoreRef _ref)
    {
        curRef = _ref;
    }

    public int ItemId
    {
        get { return curRef.itemid; }
    }
}
