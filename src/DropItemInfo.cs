/*
 * An item dropped in the scene: its server id, the player it belongs to, and the item it is (its
 * quality decides whether a pet picks it up).
 */
public class DropItemInfo
{
    protected ulong serverInstanceID;
    protected ulong ownerID;
    protected EquipmentInfo item;

    public DropItemInfo(ulong _serverInstanceID, ulong _ownerID, int _eid)
    {
        serverInstanceID = _serverInstanceID;
        ownerID = _ownerID;
        item = new EquipmentInfo(_eid, EquipmentBelongTo.PREVIEW);
    }

    public ulong ServerInstanceID { get { return serverInstanceID; } }

    public ulong OwnerID { get { return ownerID; } }

    public int Quality { get { return item.Quality; } }
}
