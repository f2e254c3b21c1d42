/*
 * The stage of a scene the main player plays in: the scene's id and kind, its logic map, its fly
 * points, the main player standing where the server put it, and the npcs, other players and pets
 * SceneMng holds, which it follows while it lasts.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayGameStage : GameStage
{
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
        GameCenter.curMainPlayer = MainPlayer.Create(info);
        PlaceGameObjectFromServer(GameCenter.curMainPlayer, (int)data.startPosX, (int)data.startPosZ, data.dir, data.startPosY);

        SceneMng.OnNPCInfoListUpdate += PlaceNPCs;
        SceneMng.OnOPCInfoListUpdate += PlacePlayers;
        SceneMng.OnPetInfoListUpdate += PlacePets;
        SceneMng.OnDelInterObj += RemoveObject;
        GameCenter.sceneMng.ClearScene();
        GameCenter.sceneMng.InitSceneNPCInstances(sceneID);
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
        if (GameCenter.curMainPlayer != null)
        {
            Destroy(GameCenter.curMainPlayer.gameObject);
            GameCenter.curMainPlayer = null;
        }
        GameCenter.curMainPet = null;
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
