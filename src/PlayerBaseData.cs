/*
 * Holds the basic display data of a player character. It is built either from a create_usr_info
 * entry for the login character list or from a pt_usr_info_equi_d123 record, which adds title,
 * achievement level, gems and the full item list. Both constructors write into inherited ActorData
 * storage: levels and fight value go to baseValueDic, and equipment ids go to equipTypeList.
 */
using UnityEngine;
using System.Collections.Generic;
using CSVFile;
using Property;
using st.net.NetBase;

/// <summary>
/// 玩家基础数据-登陆界面的角色信息显示
/// </summary>
public class PlayerBaseData : ActorData
{
    public string name;
    public int createTime;
    public CampLeaderTag campLeaderID;
    public int lastLoginTime;
    public int praiseNumb;
    public int achieveLev;
    public int isPassGirl;
    public string guildName = string.Empty;
    /// <summary>
    /// Keeps -1 when the source record has no title, as with create_usr_info.
    /// </summary>
    public int titleID = -1;
    public int military = -1;
    /// <summary>
    /// Starts true; only the pt_usr_info_equi_d123 constructor sets it to false, after filling
    /// item_list and the gem data.
    /// </summary>
    public bool equipInfoDirty = true;
    public List<item_des> item_list;// 排序后的物品列表
    public PlayerBaseData()
    { }

    public PlayerBaseData(create_usr_info _info)
    {
        serverInstanceID = _info.id;
        name = _info.name;
        baseValueDic[ActorBaseTag.Level] = (int)_info.level;
        baseValueDic[ActorBaseTag.PeakLv] = (int)_info.paragon_level;
        prof = (int)_info.prof;
        camp = (int)_info.camp;
        createTime = (int)_info.create_time;
        cosmeticID = (int)_info.model_clothes;
        lastLoginTime = (int)_info.last_login_time;
        starCount = (int)_info.sum_star;

        equipTypeList.Clear();
        for (int i = 0; i < _info.equip_id_list.Count; i++)
        {
            // Stores each equip_id, whereas the other record constructor stores item types.
            equipTypeList.Add((int)_info.equip_id_list[i].equip_id);
        }
    }

    public PlayerBaseData(pt_usr_info_equi_d123 _info)
    {
        serverInstanceID = _info.pid;
        name = _info.name;
        prof = (int)_info.prof;
        titleID = (int)_info.title;
        cosmeticID = (int)_info.model_clothes;
        achieveLev = (int)_info.achieve_lev;
        camp = (int)_info.camp;
        baseValueDic[ActorBaseTag.MilitaryLv] = (int)_info.military;
        baseValueDic[ActorBaseTag.FightValue] = (int)_info.fighting;

        equipTypeList.Clear();
        for (int i = 0; i < _info.item_list.Count; i++)
        {
            equipTypeList.Add((int)_info.item_list[i].type);
        }

        // Each gem pairs its id with its level and is added to diamondDataList in server order.
        for (int i = 0; i < _info.other_gem_list.Count; i++)
        {
            diamondDataList.Add(new DiamondServerData((int)_info.other_gem_list[i].gem_id, (int)_info.other_gem_list[i].gem_lev));
        }
        // item_list refers to the record's own list, not a copy.
        item_list = _info.item_list;
        equipInfoDirty = false;
    }
}
