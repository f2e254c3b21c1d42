/*
 * Holds one of three server payloads for trial dungeons: free-run counts for a trial, a
 * four-number sweep result, or a sweep item drop. Each constructor fills just one of serverData,
 * serverDungeonIDData or sweepDrop, so only the getters that read that field apply to a given
 * instance. Config-backed getters resolve the trials group row from serverData.trialid. Update
 * rewrites the free count and then fires OnSweepNumUpdate.
 */
using System;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 试炼副本数据(封装副本Ref类)
/// </summary>
public class TrialFarmInfo
{
    protected TrialsRef refData;

    /// <summary>
    /// Holds the value from the last TrialsDiffCount read and is overwritten on every read of that
    /// property.
    /// </summary>
    public int trialsDiffCount = 0;  //单个试炼组天数

    //试炼副本秘境信息
    protected trial_nums serverData;
    //试炼副本扫荡秘境信息
    protected int32x4 serverDungeonIDData;

    //试炼副本扫荡获得坐骑信息
    protected item_list sweepDrop;

    /// <summary>
    /// Raised after Update stores a new free-run count; left null when nothing is subscribed.
    /// </summary>
    public System.Action OnSweepNumUpdate = null;

    public TrialFarmInfo(trial_nums _serverData)
    {
        serverData = _serverData;
    }

    public TrialFarmInfo(int32x4 _serverData)
    {
        serverDungeonIDData = _serverData;
    }

    public TrialFarmInfo(item_list _serverData)
    {
        sweepDrop = _serverData;
    }

    /// <summary>
    /// 配置表数据信息
    /// </summary>
    protected TrialsRef RefDate
    {
        get
        {
            // Returns refData when it is set; otherwise looks up the group row by
            // serverData.trialid on each read, which needs an instance built from trial_nums.
            if (refData == null)
            { return ConfigMng.Instance.GetTrialsGroupRef((int)serverData.trialid); }
            else
                return refData;
        }
    }

    /// <summary>
    /// 获得每个试炼组的天数
    /// </summary>
    public int TrialsDiffCount
    {
        get
        {
            // Chains two lookups: TrialID resolves the group row, then ConfigMng gives its day
            // count. With no row, TrialID is 0 and 0 is what gets passed.
            trialsDiffCount = ConfigMng.Instance.GetTrialsDiffCount(TrialID);
            return trialsDiffCount;
        }
    }


    /// <summary>
    /// 更新试炼副本免费次数
    /// </summary>
    /// <param name="_data"></param>
    public void Update(pt_ret_fast_trials_e119 _data)
    {
        // times is narrowed to byte, so values above 255 wrap, e.g. 300 is stored as 44.
        serverData.num = (byte)_data.times;
        if (OnSweepNumUpdate != null)
        {
            OnSweepNumUpdate();
        }
    }

	/// <summary>
	/// 试炼副本ID(服务器)
	/// </summary>
	public int ServerTrialID
	{
		get
		{
			return (int)serverData.trialid;
		}
	}

    /// <summary>
	/// 试炼免费次数
	/// </summary>
    public int ServerFreeNum
    {
        get
        {
            return serverData.num;
        }
    }
	
	/// <summary>
	/// 试炼副本ID
	/// </summary>
	public int TrialID
    {
        get { return RefDate == null ? 0 : RefDate.trialId; }
    }

    /// <summary>
    /// 试炼副本名字
    /// </summary>
    public string TrialName
    {
        get { return RefDate == null ? string.Empty : RefDate.trialName; }
    }

    /// <summary>
    /// 试炼每日进入次数
    /// </summary>
    public int IntoNum
    {
        get { return RefDate == null ? 0 : RefDate.intoNum; }
    }

    /// <summary>
    /// 扫荡试炼副本获得的秘境id
    /// </summary>
    public int TrialSweepDGID
    {
        get { return (int)serverDungeonIDData.d1; }
    }

    /// <summary>
    /// 扫荡试炼副本获得的金币数额
    /// </summary>
    public int TrialSweepGold
    {
        get { return (int)serverDungeonIDData.d2; }
    }

    /// <summary>
    /// 扫荡试炼副本获得的经验
    /// </summary>
    public int TrialSweepExp
    {
        get { return (int)serverDungeonIDData.d3; }
    }

    /// <summary>
    /// 扫荡试炼副本获得的马匹
    /// </summary>
    public int TrialSweepHorse
    {
        get { return (int)serverDungeonIDData.d4; }
    }

    /// <summary>
    /// 试炼副本扫荡获得的马匹物品ID
    /// </summary>
    public int SweepHorseItemID
    {
        get { return (int)sweepDrop.item_id; }
    }

    /// <summary>
    /// 试炼副本扫荡获得的马匹物品数量
    /// </summary>
    public int SweepHorseItemNum
    {
        get { return (int)sweepDrop.item_num; }
    }

}
