/*
 * An npc standing in the scene, built from its NPCInfo; its id is the info's instance id. How the
 * camera frames it in talk comes from the row of its kind.
 */
using UnityEngine;

public class NPC : SmartActor
{
    public static NPC Create(NPCInfo _info)
    {
        GameObject go = new GameObject("NPC[" + _info.ServerInstanceID + "]");
        NPC npc = go.AddComponent<NPC>();
        npc.actorInfo = _info;
        npc.Init();
        return npc;
    }

    protected override void Awake()
    {
        base.Awake();
        typeID = ObjectType.NPC;
    }

    protected NPCTypeRef TypeRef
    {
        get { return ConfigMng.Instance.GetNPCTypeRef((actorInfo as NPCInfo).Type); }
    }

    public float FocusX
    {
        get { return TypeRef == null ? 0f : TypeRef.focusX; }
    }

    public float FocusY
    {
        get { return TypeRef == null ? 0f : TypeRef.focusY; }
    }

    public float FocusDistance
    {
        get { return TypeRef == null ? 0f : TypeRef.focusDistance; }
    }
}
