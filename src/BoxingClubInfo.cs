/*
 * Holds the player's tower-climb state copied from the server packet and answers the reward
 * questions the UI asks. The constructor copies the counters into a BoxingClubServerData. It keeps
 * the packet's reward list by reference, so SetFirstRewardPicked changes entries in that same
 * list. Reward lookups scan the list linearly and compare tower_id with the entry cast to uint.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class BoxingClubServerData
{    
    public int id;            //角色ID
    public int currTower;    //当前登塔层数
    public int maxTower;    //最高登塔层数
    public int rank;    //当前排名
    public int times;    //重置次数
    public List<climb_tower_first_reward> rewards;    //首通奖励
}

public class BoxingClubInfo
{
    private BoxingClubServerData BoxingClubData;

    public BoxingClubInfo(pt_climb_tower_data_d252 _pt)
    {
        BoxingClubData = new BoxingClubServerData();
        BoxingClubData.id = _pt.Id;
        BoxingClubData.currTower = (int)_pt.curr_tower;
        BoxingClubData.maxTower = (int)_pt.max_tower;
        BoxingClubData.rank = (int)_pt.rank;
        BoxingClubData.times = (int)_pt.times;
        BoxingClubData.rewards = _pt.rewards;        
    }

    public bool HaveReward(int _entry)
    {
        foreach(climb_tower_first_reward item in BoxingClubData.rewards)
        {
            if(item.tower_id == (uint)_entry)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the status of the first entry for the tower, or -1 when there is none. The UI treats
    /// 1 as claimable and 0 as claimed.
    /// </summary>
    public int GetRewardStat(int _entry)
    {
        foreach (climb_tower_first_reward item in BoxingClubData.rewards)
        {
            if (item.tower_id == (uint)_entry)
            {
                return (int)item.stat;
            }
        }
        return -1;
    }

    /// <summary>
    /// True when any reward is still claimable (status 1).
    /// </summary>
    public bool GetRewardDot()
    {
        foreach (climb_tower_first_reward item in BoxingClubData.rewards)
        {
            if (item.stat == 1)
            {
                return true;
            }
        }
        return false;
    }

    public void SetNewCurTowerId(int _newVal)
    {
        BoxingClubData.currTower = _newVal;
    }
    
    /// <summary>
    /// Stops at zero, so the count never goes negative.
    /// </summary>
    public void ReduceResetTimes(){
        if(BoxingClubData.times > 0)
            BoxingClubData.times--;
    }
    /// <summary>
    /// Marks every matching entry as claimed (status 0); with no match nothing changes.
    /// </summary>
    public void SetFirstRewardPicked(int _towerEntry)
    {
        foreach (climb_tower_first_reward item in BoxingClubData.rewards)
        {
            if (item.tower_id == (uint)_towerEntry)
            {
                item.stat = 0;
            }
        }
    }

    /// <summary>
    /// Reports the stored tower plus one, so a stored 0 reads as 1. The window compares it with the
    /// config table size before sending a challenge.
    /// </summary>
    public int CurrentTower { get { return BoxingClubData.currTower+1; } }
    public int MaxTower { get { return BoxingClubData.maxTower; } }
    public int Rank { get { return BoxingClubData.rank; } }
    public int Times { get { return BoxingClubData.times; } }
    public List<climb_tower_first_reward> Rewards { get { return BoxingClubData.rewards; } }

}
