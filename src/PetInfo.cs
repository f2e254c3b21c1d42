/*
 * A pet in the scene: its instance id, its kind (the PetConfig row, its Prof) and its owner; the
 * row gives its model, speed, random idle and how far it follows and picks up.
 */
public class PetInfo : ActorInfo
{
    protected ulong ownerID;
    protected PetRef refData;

    public PetInfo(ulong _id, int _type, ulong _ownerID)
    {
        data = new ActorData();
        data.serverInstanceID = _id;
        data.prof = _type;
        ownerID = _ownerID;
        refData = ConfigMng.Instance.GetPetRef(_type);
    }

    public ulong OwnerInstanceID
    {
        get { return ownerID; }
    }

    public string Assetname
    {
        get { return refData.res; }
    }

    public float StaticSpeed
    {
        get { return refData.speed; }
    }

    public string RandomIdleName
    {
        get { return refData.randIdle; }
    }

    public float RandomIdleTime
    {
        get { return refData.randIdleTime; }
    }

    /// <summary>
    /// 离主人超过此距离就跟上
    /// </summary>
    public float FlowDistance
    {
        get { return refData.followDis; }
    }

    /// <summary>
    /// 主人此距离内的掉落才捡
    /// </summary>
    public float PickUpDistance
    {
        get { return refData.pickDis; }
    }
}
