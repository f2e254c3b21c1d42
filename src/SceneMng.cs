/*
 * What is in the main player's scene: the npcs the scene's config places there, the other
 * players, pets and dropped items the server shows (pt_scene_add_ply_b106, pt_pet_show_b108,
 * pt_scene_drop_item_b10f) until they leave (pt_scene_del_obj_b107). Each change is told by a
 * static event, which the play stage follows with the scene's objects and the little map with its
 * markers; a dropped item is put on the stage at once, for the pets to pick up.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class SceneMng
{
    /// <summary>
    /// 有物品掉落
    /// </summary>
    public static Action<DropItemInfo> OnDropItemEvent;
    public static Action OnMobInfoListUpdate;
    public static Action OnNPCInfoListUpdate;
    public static Action OnOPCInfoListUpdate;
    public static Action OnPetInfoListUpdate;
    /// <summary>
    /// 对象离开场景（类型，ID）
    /// </summary>
    public static Action<ObjectType, ulong> OnDelInterObj;
    /// <summary>
    /// 场景加载完（是否成功）
    /// </summary>
    public Action<bool> SceneStateChange;
    /// <summary>
    /// 主角属性变化，五灵之力的说明随之刷新
    /// </summary>
    public Action RefPowerUI;

    /// <summary>
    /// NPCs come from config rows rather than the server, keyed by NPCInfo.ServerInstanceID; both
    /// ClearScene and InitSceneNPCInstances empty this dictionary.
    /// </summary>
    protected FDictionary npcInfoDictionary = new FDictionary();
    /// <summary>
    /// Keyed by the pid from b106; a later add with the same pid replaces the earlier
    /// OtherPlayerInfo instead of adding a second one.
    /// </summary>
    protected FDictionary opcInfoDictionary = new FDictionary();
    protected FDictionary petInfoDictionary = new FDictionary();

    /// <summary>
    /// The manager is reused when one exists: UnRegist drops the four handlers and empties the
    /// dictionaries before Init registers them again, so each handler is registered once. This
    /// method never assigns GameCenter.sceneMng itself.
    /// </summary>
    public static SceneMng CreateNew()
    {
        if (GameCenter.sceneMng == null)
        {
            SceneMng res = new SceneMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.sceneMng.UnRegist();
            GameCenter.sceneMng.Init();
            return GameCenter.sceneMng;
        }
    }

    protected void Init()
    {
        // Each message code matches the packet type its handler casts to; for example 0xB106 goes
        // to S2C_AddPlayers, which expects pt_scene_add_ply_b106.
        MsgHander.Regist(0xB106, S2C_AddPlayers);
        MsgHander.Regist(0xB107, S2C_DelObject);
        MsgHander.Regist(0xB108, S2C_ShowPet);
        MsgHander.Regist(0xB10F, S2C_DropItem);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB106, S2C_AddPlayers);
        MsgHander.UnRegist(0xB107, S2C_DelObject);
        MsgHander.UnRegist(0xB108, S2C_ShowPet);
        MsgHander.UnRegist(0xB10F, S2C_DropItem);
        // Emptying the dictionaries here means a reused manager starts with no objects from the
        // old scene.
        ClearScene();
    }

    /// <summary>
    /// NPC（实例ID→NPCInfo）
    /// </summary>
    public FDictionary NPCInfoDictionary
    {
        get { return npcInfoDictionary; }
    }

    /// <summary>
    /// 实例ID为_id的NPC，没有为null
    /// </summary>
    public NPCInfo GetNPCInfo(ulong _id)
    {
        return npcInfoDictionary[_id] as NPCInfo;
    }

    /// <summary>
    /// 其他玩家（ID→OtherPlayerInfo）
    /// </summary>
    public FDictionary OPCInfoDictionary
    {
        get { return opcInfoDictionary; }
    }

    /// <summary>
    /// 宠物（ID→PetInfo）
    /// </summary>
    public FDictionary PetInfoDictionary
    {
        get { return petInfoDictionary; }
    }

    /// <summary>
    /// 场景中的玩家_id，不在时为null
    /// </summary>
    public OtherPlayerInfo GetOPCInfo(ulong _id)
    {
        return opcInfoDictionary[_id] as OtherPlayerInfo;
    }

    /// <summary>
    /// 换场景：清掉上个场景的玩家与宠物
    /// </summary>
    public void ClearScene()
    {
        // No update event is raised here, so listeners keep showing the old objects until the next
        // event reaches them.
        npcInfoDictionary.Clear();
        opcInfoDictionary.Clear();
        petInfoDictionary.Clear();
    }

    /// <summary>
    /// 按配置放置场景_sceneID的NPC
    /// </summary>
    public void InitSceneNPCInstances(int _sceneID)
    {
        // Clearing first makes a scene change replace the NPCs instead of adding to them;
        // OnNPCInfoListUpdate fires even when no config row matches _sceneID.
        npcInfoDictionary.Clear();
        foreach (NPCAIRef item in ConfigMng.Instance.GetNPCAIRefTable().Values)
        {
            if (item.scene == _sceneID)
            {
                NPCInfo info = new NPCInfo(item);
                // If two config rows for the scene share a ServerInstanceID, the later row in
                // table order wins.
                npcInfoDictionary[info.ServerInstanceID] = info;
            }
        }
        if (OnNPCInfoListUpdate != null)
        {
            OnNPCInfoListUpdate();
        }
    }

    protected void S2C_AddPlayers(Pt _pt)
    {
        pt_scene_add_ply_b106 pt = _pt as pt_scene_add_ply_b106;
        if (pt == null) return;
        for (int i = 0; i < pt.ply_list.Count; i++)
        {
            // The indexer overwrites by pid. One OnOPCInfoListUpdate is raised for the whole
            // batch, and it is raised even when ply_list is empty.
            opcInfoDictionary[pt.ply_list[i].pid] = new OtherPlayerInfo(new OtherPlayerData(pt.ply_list[i]));
        }
        if (OnOPCInfoListUpdate != null)
        {
            OnOPCInfoListUpdate();
        }
    }

    protected void S2C_DelObject(Pt _pt)
    {
        pt_scene_del_obj_b107 pt = _pt as pt_scene_del_obj_b107;
        if (pt == null) return;
        // Only Player and Pet ids are removed from a dictionary. Every other type touches no
        // dictionary here and is only passed on through OnDelInterObj. The event fires even when
        // the id was not stored.
        ObjectType type = (ObjectType)pt.type;
        if (type == ObjectType.Player)
        {
            opcInfoDictionary.Remove(pt.id);
        }
        else if (type == ObjectType.Pet)
        {
            petInfoDictionary.Remove(pt.id);
        }
        if (OnDelInterObj != null)
        {
            OnDelInterObj(type, pt.id);
        }
    }

    protected void S2C_ShowPet(Pt _pt)
    {
        pt_pet_show_b108 pt = _pt as pt_pet_show_b108;
        if (pt == null) return;
        PetInfo info = new PetInfo(pt.pid, (int)pt.type, pt.owner);
        petInfoDictionary[pt.pid] = info;
        // Only a pet whose owner is the main player becomes petMng.CurPetInfo. While
        // MainPlayerInfo is null, the pet is stored but never set as current.
        if (GameCenter.mainPlayerMng.MainPlayerInfo != null && pt.owner == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            GameCenter.petMng.CurPetInfo = info;
        }
        if (OnPetInfoListUpdate != null)
        {
            OnPetInfoListUpdate();
        }
    }

    protected void S2C_DropItem(Pt _pt)
    {
        pt_scene_drop_item_b10f pt = _pt as pt_scene_drop_item_b10f;
        if (pt == null) return;
        GameStage stage = GameCenter.curGameStage;
        if (stage == null) return;
        // Drop items are kept in no dictionary. They exist only as stage objects named with their
        // id, so without a current stage the drop is dropped and no event is raised.
        DropItem item = new GameObject("DropItem[" + pt.id + "]").AddComponent<DropItem>();
        item.id = pt.id;
        item.typeID = ObjectType.DropItem;
        stage.AddObject(item);
        stage.PlaceGameObjectFromServer(item, pt.x, pt.z, 0, 0f);
        if (OnDropItemEvent != null)
        {
            // Raised only after the object has been added to the stage and placed at the server's
            // x and z.
            OnDropItemEvent(new DropItemInfo(pt.id, pt.owner, (int)pt.type));
        }
    }
}
