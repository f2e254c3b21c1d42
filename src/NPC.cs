/*
 * An npc standing in the scene, built from its NPCInfo; its id is the info's instance id.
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
}
