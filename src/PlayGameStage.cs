/*
 * The stage of a scene the main player plays in: the scene's id and kind, its logic map, its fly
 * points, the main player standing where the server put it, and the npcs, other players and pets
 * SceneMng holds, which it follows while it lasts; once it is the current stage it opens the main
 * screen (and a battlefield's fight info) and SceneMng tells it is loaded; rewards got in it open
 * the box window.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayGameStage : GameStage
{
    /// <summary>
    /// 最近一次开箱（领奖）得到的物品
    /// </summary>
    public List<EquipmentInfo> boxRewardList = new List<EquipmentInfo>();
    /// <summary>
    /// 本场景的主角（换场景时旧场景随后才销毁，不能动新场景的主角）
    /// </summary>
    protected MainPlayer mainPlayer;

    protected void Awake()
    {
        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        sceneID = info.SceneID;
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(sceneID);
        sceneType = sceneRef != null ? sceneRef.sort : SceneType.NONE;
        GameCenter.cameraMng.curLogicMapTex2D = exResources.GetResource(ResourceType.TEXTURE, "LogicMap/" + sceneID) as Texture2D;

        List<FlyPointRef> flyPoints = ConfigMng.Instance.GetFlyPointRefByScene(sceneID);
        for (int i = 0; i < flyPoints.Count; i++)
        {
            FlyPoint fly = new GameObject("FlyPoint[" + flyPoints[i].id + "]").AddComponent<FlyPoint>();
            fly.id = (ulong)flyPoints[i].id;
            fly.refData = flyPoints[i];
            AddObject(fly);
            PlaceGameObjectFromServer(fly, flyPoints[i].x, flyPoints[i].z, 0, 0f);
        }

        MainPlayerData data = info.GetServerData();
        mainPlayer = MainPlayer.Create(info);
        GameCenter.curMainPlayer = mainPlayer;
        PlaceGameObjectFromServer(mainPlayer, (int)data.startPosX, (int)data.startPosZ, data.dir, data.startPosY);

        SceneMng.OnNPCInfoListUpdate += PlaceNPCs;
        SceneMng.OnOPCInfoListUpdate += PlacePlayers;
        SceneMng.OnPetInfoListUpdate += PlacePets;
        SceneMng.OnDelInterObj += RemoveObject;
        GameCenter.sceneMng.ClearScene();
        GameCenter.sceneMng.InitSceneNPCInstances(sceneID);
    }

    /// <summary>
    /// 场景载入完（已是当前阶段）：打开主界面，再通知场景载入成功
    /// </summary>
    protected void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        if (sceneType == SceneType.BATTLEFIELD)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIGHTINFO, GUIType.NONE);
        }
        if (GameCenter.sceneMng.SceneStateChange != null)
        {
            GameCenter.sceneMng.SceneStateChange(true);
        }
    }

    protected void OnDestroy()
    {
        SceneMng.OnNPCInfoListUpdate -= PlaceNPCs;
        SceneMng.OnOPCInfoListUpdate -= PlacePlayers;
        SceneMng.OnPetInfoListUpdate -= PlacePets;
        SceneMng.OnDelInterObj -= RemoveObject;
        foreach (Dictionary<ulong, InteractiveObject> objects in objectDic.Values)
        {
            foreach (InteractiveObject obj in objects.Values)
            {
                Destroy(obj.gameObject);
            }
        }
        objectDic.Clear();
        Destroy(mainPlayer.gameObject);
        if (GameCenter.curMainPlayer == mainPlayer)
        {
            GameCenter.curMainPlayer = null;
            GameCenter.curMainPet = null;
        }
    }

    /// <summary>
    /// 领到奖励：记下物品，打开得到物品的界面
    /// </summary>
    public void RandomBoxReward(List<EquipmentInfo> _list)
    {
        boxRewardList = _list;
        GameCenter.uIMng.GenGUI(GUIType.BOXGOTITEM, true);
    }

    protected void PlaceNPCs()
    {
        foreach (NPCInfo info in GameCenter.sceneMng.NPCInfoDictionary.Values)
        {
            if (GetObject(ObjectType.NPC, info.ServerInstanceID) == null)
            {
                NPC npc = NPC.Create(info);
                AddObject(npc);
                PlaceGameObjectFromServer(npc, info.PosX, info.PosZ, 0, 0f);
            }
        }
    }

    protected void PlacePlayers()
    {
        foreach (OtherPlayerInfo info in GameCenter.sceneMng.OPCInfoDictionary.Values)
        {
            if (GetObject(ObjectType.Player, info.ServerInstanceID) == null)
            {
                OtherPlayerData data = info.GetServerData();
                OtherPlayer player = OtherPlayer.Create(info);
                AddObject(player);
                PlaceGameObjectFromServer(player, (int)data.startPosX, (int)data.startPosZ, data.dir, data.startPosY);
            }
        }
    }

    protected void PlacePets()
    {
        foreach (PetInfo info in GameCenter.sceneMng.PetInfoDictionary.Values)
        {
            if (GetObject(ObjectType.Pet, info.ServerInstanceID) == null)
            {
                Pet.CreateDummy(info).StartAsyncCreate();
            }
        }
    }
}
