/*
 * An npc placed in a scene by its NPCAIConfig row: the row's id is its instance id, npcId its kind
 * (Type), and x, z where it stands.
 */
public class NPCInfo : ActorInfo
{
    protected NPCAIRef refData;

    public NPCInfo(NPCAIRef _ref)
    {
        refData = _ref;
        data = new ActorData();
        data.serverInstanceID = (ulong)_ref.id;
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
}
