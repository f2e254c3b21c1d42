/*
 * Finds the objects of a stage by kind: a player, npc or dropped item by its id, the fly points,
 * monsters, npcs and the main player's teammates, and whether a spot lies on the scene's map.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameStageUtility
{
    public static PlayerBase GetOtherPlayer(GameStage _stage, ulong _id)
    {
        return _stage.GetObject(ObjectType.Player, _id) as PlayerBase;
    }

    public static NPC GetNPC(GameStage _stage, ulong _id)
    {
        return _stage.GetObject(ObjectType.NPC, _id) as NPC;
    }

    public static DropItem GetDropItem(GameStage _stage, ulong _id)
    {
        return _stage.GetObject(ObjectType.DropItem, _id) as DropItem;
    }

    public static List<FlyPoint> GetFlypoints(GameStage _stage)
    {
        return _stage.GetObjects<FlyPoint>(ObjectType.FlyPoint);
    }

    public static List<Monster> GetMobs(GameStage _stage)
    {
        return _stage.GetObjects<Monster>(ObjectType.MOB);
    }

    public static List<NPC> GetNPCs(GameStage _stage)
    {
        return _stage.GetObjects<NPC>(ObjectType.NPC);
    }

    /// <summary>
    /// 场景中的队友
    /// </summary>
    public static List<OtherPlayer> GetTeammates(GameStage _stage)
    {
        List<OtherPlayer> list = new List<OtherPlayer>();
        foreach (OtherPlayer player in _stage.GetObjects<OtherPlayer>(ObjectType.Player))
        {
            if (GameCenter.teamMng.TeammatesDic.ContainsKey(player.id))
            {
                list.Add(player);
            }
        }
        return list;
    }

    /// <summary>
    /// 从_from能否站到_to：_to在场景逻辑图（一像素一格）内
    /// </summary>
    public static bool CheckPosition(Vector3 _from, Vector3 _to)
    {
        Texture2D map = GameCenter.cameraMng.curLogicMapTex2D;
        if (map == null) return true;
        return _to.x >= 0 && _to.z >= 0 && _to.x < map.width && _to.z < map.height;
    }
}
