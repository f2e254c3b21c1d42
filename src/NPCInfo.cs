/*
 * An npc placed in a scene by its NPCAIConfig row: the row's id is its instance id, npcId its kind
 * (Type), and x, z where it stands; its name, talk and functions come from the row of its kind.
 */
public class NPCInfo : ActorInfo
{
    protected NPCAIRef refData;
    protected NPCTypeRef typeRef;

    public NPCInfo(NPCAIRef _ref)
    {
        refData = _ref;
        data = new ActorData();
        data.serverInstanceID = (ulong)_ref.id;
        typeRef = ConfigMng.Instance.GetNPCTypeRef(_ref.npcId);
        if (typeRef == null)
        {
            typeRef = new NPCTypeRef();
        }
    }

    public int Type
    {
        get { return refData.npcId; }
    }

    public int PosX
    {
        get { return refData.x; }
    }

    public int PosZ
    {
        get { return refData.z; }
    }

    public string Name
    {
        get { return typeRef.name; }
    }

    public string Talk
    {
        get { return typeRef.talk; }
    }

    /// <summary>
    /// 头像
    /// </summary>
    public string Tip
    {
        get { return typeRef.tip; }
    }

    /// <summary>
    /// 第一个功能（0为没有）
    /// </summary>
    public int Function
    {
        get { return typeRef.function; }
    }

    /// <summary>
    /// 第二个功能（0为没有）
    /// </summary>
    public int FunctionNext
    {
        get { return typeRef.functionNext; }
    }

    public string FunctionOneName
    {
        get { return typeRef.functionOneName; }
    }

    public int FunctionOneLevel
    {
        get { return typeRef.functionOneLevel; }
    }

    public int FunctionTwoLevel
    {
        get { return typeRef.functionTwoLevel; }
    }
}
