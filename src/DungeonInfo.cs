//************************************************************************
//文件名(File Name):             DungeonInfo.cs
//   
//   
//
//功能描述(Description): 
//	<副本信息类>
//***********************************************************************


using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Wraps one of three server messages: entry counts, a matched player, or a settlement drop. Each
/// constructor fills only its own field, so members reading the other two fields need the matching
/// constructor.
/// </summary>
public class DungeonInfo
{
    protected DungeonGroupRef refData;
    protected DungeonRef refNumDate;
    protected copy_times serverData;
    protected match_succ_list serverMatchPlayerData;
    protected item_list serverDrop;

    /// <summary>
    /// A null message is logged and leaves serverData null.
    /// </summary>
    public DungeonInfo(copy_times _serverData)
    {
        if (_serverData == null)
            Debug.LogError("服务端副本使用次数数据为空");
        else
            serverData = _serverData; 
    }
    public DungeonInfo(match_succ_list _serverData)
    {
        serverMatchPlayerData = _serverData;
    }
    public DungeonInfo(item_list _serverData)
    {
        serverDrop = _serverData;
    }
    /// <summary>
    /// Looks up config by group_id whenever refData is null; RefNumDate keys on the same group id
    /// in a different table.
    /// </summary>
    protected DungeonGroupRef RefDate { get { return refData == null ? ConfigMng.Instance.GetDungeonGroupRef((int)serverData.group_id) : refData; } }

    public DungeonRef RefNumDate { get { return refNumDate == null ? ConfigMng.Instance.GetDungeonRef((int)serverData.group_id) : refNumDate; } }
    /// <summary>
    /// Adds the message's times onto the stored count instead of replacing it, e.g. 2 stored plus 1
    /// gives DGFreeNum 3.
    /// </summary>
    public void Update(pt_ret_fast_copy_e127 _data)
    {
        serverData.times += _data.times;
    }
    public int DGGroupID { get { return (int)serverData.group_id; } }

    public int DGFreeNum { get { return (int)serverData.times; } }

    public int DungenID { get { return RefDate == null ? 0 : RefDate.id; } }

    public string DungeonName { get { return RefDate == null ? string.Empty : RefDate.name; } }

    public string DungeonIcon { get { return RefDate == null ? string.Empty : RefDate.icon; } }

    /// <summary>
    /// Each of these returns -1 when the group row is missing.
    /// </summary>
    public int Normal { get { return RefDate == null ? -1 : RefDate.normalLev; } }
    public int Hard { get { return RefDate == null ? -1 : RefDate.hardLev; } }
    public int Hero { get { return RefDate == null ? -1 : RefDate.heroLev; } }
    public int FreeTimes { get { return RefDate == null ? 0 : RefDate.freeTimes; } }

    // 以下为副本内容数据

    public int DGContentID { get { return RefNumDate == null ? 0 : RefNumDate.id; } }
    public int DGDifficultLv { get { return RefNumDate == null ? 0 : RefNumDate.dungeonLvl; } }
    public int DGPersonInto { get { return RefNumDate == null ? 0 : RefNumDate.dungeonScene; } }
    public string DGContentIntro { get { return RefNumDate == null ? string.Empty : RefNumDate.dungeonDes; } }
    /// <summary>
    /// Unlike the other content getters, this returns null rather than an empty list when the row
    /// is missing.
    /// </summary>
    public List<int> DropListShow { get { return RefNumDate == null ? null : RefNumDate.dropListShow; } }
    public int MosterModelID { get { return RefNumDate == null ? -1 : RefNumDate.mosterModelID; } }

    /// <summary>
    /// These read serverMatchPlayerData directly, so they need an instance built from
    /// match_succ_list.
    /// </summary>
    public string MatchSuccPlayerName { get { return serverMatchPlayerData.name; } }
    public int MatchSuccPlayerLev { get { return (int)serverMatchPlayerData.lev; } }
    public int MatchSuccPlayerProf { get { return (int)serverMatchPlayerData.prof; } }


    /// <summary>
    /// These likewise need the item_list constructor; the message values are cast to int.
    /// </summary>
    public int DGSettlementItemID { get { return (int)serverDrop.item_id; } }
    public int DGSettlementItemNum { get { return (int)serverDrop.item_num; } }
}
