/*
 * Wraps a field boss for the client, holding either the boss's server state (id, alive flag,
 * attempts used) or a reward drop, depending on which constructor built it. Name, description,
 * model, reward preview and type come from the wild boss config row keyed by the server boss id.
 * Remaining attempts use a separate config lookup by boss id. Update overwrites the id and state
 * from a born-or-die message, which also changes the config row that later getters read.
 */
#region Using

using System.Collections.Generic;
using st.net.NetBase;

#endregion

public class WildBossInfo
{
    protected BossWildRef refData;

    //野外boss秘境信息
    protected boss_ex_info serverData;

    //野外boss奖励信息
    protected item_list serverReward;

    public WildBossInfo(boss_ex_info _serverData)
    {
        serverData = _serverData;
    }
    public WildBossInfo(item_list _serverData)
    {
        serverReward = _serverData;
    }

    /// <summary>
    /// 配置表数据信息
    /// </summary>
    protected BossWildRef RefDate
    {
        get
        {
            // With refData unset, this looks up the row by serverData.boss_id on every read, so it
            // needs an instance built from boss_ex_info.
            if (refData == null)
            { return ConfigMng.Instance.GetWildBossRef((int)serverData.boss_id); }
            else
                return refData;
        }
    }

    /// <summary>
    /// 更新野外boss状态
    /// </summary>
    /// <param name="_data"></param>
    public void Update(pt_boss_born_and_die_d248 _data)		
    {
        // Changes the existing serverData in place, so serverData must already exist; boss_time
        // keeps its old value.
        serverData.boss_id = (uint)_data.boss_id;
        serverData.stat = (uint)_data.stat;
    }

    /// <summary>
	/// 野外bossID(服务器)
	/// </summary>
	public int ServerBossID
    {
        get 
        { 
		    return (int)serverData.boss_id; 
        }
    }
    /// <summary>
    /// BOSS状态
    /// </summary>
    public int BossStat
    {
        get
        {
            return (int)serverData.stat;
        }
    }

    /// <summary>
    /// boss死活
    /// </summary>
    public bool BossIsAlive
    {
        get
        {
            // Only stat 1 counts as alive; every other value, including 0, reads as dead.
            if (serverData.stat == 1)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 获得的奖励物品ID
    /// </summary>
    public int BossItemID
    {
        get { return (int)serverReward.item_id; }
    }

    /// <summary>
    /// 获得的奖励物品数量
    /// </summary>
    public int BossItemNum
    {
        get { return (int)serverReward.item_num; }
    }

    /// <summary>
    /// 野外boss剩余次数
    /// </summary>
    public int BossNum
    {
        get {
            if (serverData == null) return 0;
            BossWildRef bossWildRef = ConfigMng.Instance.GetWildBossByBossIDRef((int)serverData.boss_id);
            // Config limit minus attempts used, e.g. bossNum 3 and boss_time 1 give 2. A missing
            // config row or missing serverData gives 0.
            return (serverData!=null&&bossWildRef!=null)? bossWildRef.bossNum - (int)serverData.boss_time: 0;
        }
    }

    /// <summary>
    /// BossID
    /// </summary>
    public int ID
    {
        get { return RefDate == null ? 0 : RefDate.id; }
    }

    /// <summary>
    /// boss名字
    /// </summary>
    public string BossName
    {
        get { return RefDate == null ? string.Empty : RefDate.name; }
    }

    /// <summary>
    /// BOSS描述
    /// </summary>
    public string BossDes
    {
        get { return RefDate == null ? string.Empty : RefDate.des; }
    }

    /// <summary>
    /// 展示物品
    /// </summary>
    public List<int> DropListShow
    {
        get { return RefDate == null ? null : RefDate.rewardShow; }
    }

    /// <summary>
    /// 怪物Model
    /// </summary>
    public int MosterModelID
    {
        // Returns -1, not 0, when no config row is found.
        get { return RefDate == null ? -1 : RefDate.bossId; }
    }

    public int DistributionId
    {
        get
        {
            return RefDate == null ? 0 : RefDate.distributionId;
        }
    }

    /// <summary>
    /// BOSS类型
    /// </summary>
    public BossType BossType
    {
        get
        {
            return RefDate == null ? default(BossType) : RefDate.bossType;
        }
    }
}
