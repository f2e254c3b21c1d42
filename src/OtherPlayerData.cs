/*
 * Holds the display data of another player's character, filled from one of two server records. A
 * scene_ply describes a player seen in the scene and carries level, HP, team, title and ranking
 * values. A camp_model_list entry carries position, appearance and equipment ids. Both
 * constructors write into fields and dictionaries inherited from PlayerBaseData and ActorData.
 */
using UnityEngine;
using CSVFile;
using GCGame;
using GCGame.Table;
using st.net.NetBase;

/// <summary>
/// 其他玩家显示数据
/// </summary>
public class OtherPlayerData : PlayerBaseData
{
    public int sceneID;
    public int teamID;
    public int leaderID;
    /// <summary>
    /// Stays true for scene players; only the camp_model_list constructor can change it, setting it
    /// to false when is_camp_model is 0.
    /// </summary>
    public bool isCampModel = true;

    public OtherPlayerData(scene_ply _info)
    {
        serverInstanceID = _info.pid;
        name = _info.name;
        campLeaderID = (CampLeaderTag)(int)_info.camp_leader;
        guildName = _info.guildName;
        cosmeticID = (int)_info.model_clothes;
        isPassGirl = (int)_info.belle_approve;

        // Level and the ranking values are stored in baseValueDic under ActorBaseTag keys rather
        // than in their own fields.
        baseValueDic[ActorBaseTag.Level] = (int)_info.level;
        prof = (int)_info.prof;
        startPosX = _info.x;
        startPosY = _info.y;
        startPosZ = _info.z;
        dir = (int)_info.dir;
        camp = (int)_info.camp;
        teamID = (int)_info.team_id;
        titleID = (int)_info.title;
        leaderID = (int)_info.team_leader;

        // Maximum HP goes into propertyValueDic while current HP goes into baseValueDic, so
        // readers must look in different dictionaries for the two.
        propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.max_hp;
        baseValueDic[ActorBaseTag.CurHP] = (int)_info.hp;

        baseValueDic[ActorBaseTag.MilitaryLv] = (int)_info.military;
        baseValueDic[ActorBaseTag.PeakLv] = (int)_info.paragon_level;
        baseValueDic[ActorBaseTag.FightValue] = (int)_info.fighting;

        baseValueDic[ActorBaseTag.VipLevel] = (int)_info.vip_lev;
    }

    public OtherPlayerData(camp_model_list _info)
    {
        serverInstanceID = _info.pid;
        name = _info.name;
        prof = (int)_info.prof;
        startPosX = _info.x;
        startPosY = _info.y;
        startPosZ = _info.z;
        dir = (int)_info.dir;
        camp = (int)_info.camp;
        cosmeticID = (int)_info.model_clothes;
        isCampModel = _info.is_camp_model == 0 ? false : true;

        // Cleared first so that the list holds only this model's equipment ids, in server order.
        equipTypeList.Clear();
        for (int i = 0; i < _info.equips.Count; i++)
        {
            equipTypeList.Add((int)_info.equips[i].id);
        }
    }
}
