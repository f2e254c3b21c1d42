/*
 * The climbing tower (boxing club): the player's tower data from the server (pt_climb_tower_data_d252),
 * kept up to date by the replies to a reset (d2c0), a sweep (d2c1) and a first-pass reward claim
 * (d2c2), each told by an event; and the tower requests.
 */
using System;
using st.net.NetBase;

public class BoxingClubMng
{
    public Action OnGetBoxClubInfo;
    public Action OnBoxClubReset;
    public Action OnBoxClubSweep;
    public Action OnBoxClubFirsetReward;

    /// <summary>
    /// Null until the first tower data packet arrives. Until then the reset, sweep and reward
    /// replies are ignored.
    /// </summary>
    protected BoxingClubInfo boxClubInfo;

    /// <summary>
    /// The first call builds and registers a new manager. Later calls reuse GameCenter's instance,
    /// unregistering (which drops the tower data) before registering again.
    /// </summary>
    public static BoxingClubMng CreateNew()
    {
        if (GameCenter.boxingClubMng == null)
        {
            BoxingClubMng res = new BoxingClubMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.boxingClubMng.UnRegist();
            GameCenter.boxingClubMng.Init();
            return GameCenter.boxingClubMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xD252, S2C_GetClimbTowerData);
        MsgHander.Regist(0xD2C0, S2C_ClimbTowerReset);
        MsgHander.Regist(0xD2C1, S2C_ClimbTowerSweep);
        MsgHander.Regist(0xD2C2, S2C_ClimbTowerFirstReward);
    }

    /// <summary>
    /// Drops the tower data, so BoxClubInfo and CurBoxClubRef return null until data is received
    /// again.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD252, S2C_GetClimbTowerData);
        MsgHander.UnRegist(0xD2C0, S2C_ClimbTowerReset);
        MsgHander.UnRegist(0xD2C1, S2C_ClimbTowerSweep);
        MsgHander.UnRegist(0xD2C2, S2C_ClimbTowerFirstReward);
        boxClubInfo = null;
    }

    /// <summary>
    /// 爬塔数据，未收到时为null
    /// </summary>
    public BoxingClubInfo BoxClubInfo
    {
        get { return boxClubInfo; }
    }

    /// <summary>
    /// 当前层的配置，已过最高层时为最后一层
    /// </summary>
    public BoxingClubRef CurBoxClubRef
    {
        // Looks up the current floor's row. When there is none, it falls back to the row whose id
        // equals the table's Count. For example, CurrentTower 51 in a 50-row table gives row 50.
        get
        {
            if (boxClubInfo == null) return null;
            // 层的ID从1起连续，最后一层的ID即层数
            return ConfigMng.Instance.GetBoxingClubRef(boxClubInfo.CurrentTower)
                ?? ConfigMng.Instance.GetBoxingClubRef(ConfigMng.Instance.GetBoxingClubRefTable().Count);
        }
    }

    public void C2S_GetClimbTowerData()
    {
        Send(MsgAcitonType.ClimbTowerData);
    }

    public void C2S_ClimbTowerReset()
    {
        Send(MsgAcitonType.ClimbTowerReset);
    }

    public void C2S_ClimbTowerChallenge()
    {
        // No floor is sent; the server decides which floor is challenged.
        Send(MsgAcitonType.ClimbTowerChallenge);
    }

    public void C2S_ClimbTowerSweep()
    {
        Send(MsgAcitonType.ClimbTowerSweep);
    }

    /// <summary>
    /// 领取第_towerId层的首通奖励
    /// </summary>
    public void C2S_ClimbTowerFirstReward(int _towerId)
    {
        // _towerId is widened to ulong for the packet's data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MsgAcitonType.ClimbTowerFirstReward, data = (ulong)_towerId });
    }

    /// <summary>
    /// Sends an action code with no data, for the four requests that need none.
    /// </summary>
    protected void Send(MsgAcitonType _action)
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)_action });
    }

    protected void S2C_GetClimbTowerData(Pt _pt)
    {
        pt_climb_tower_data_d252 pt = _pt as pt_climb_tower_data_d252;
        if (pt == null) return;
        // A full data packet replaces the whole info object, including the reset count and the
        // rewards already claimed.
        boxClubInfo = new BoxingClubInfo(pt);
        if (OnGetBoxClubInfo != null) OnGetBoxClubInfo();
    }

    protected void S2C_ClimbTowerReset(Pt _pt)
    {
        pt_climb_tower_reset_d2c0 pt = _pt as pt_climb_tower_reset_d2c0;
        if (pt == null || boxClubInfo == null) return;
        // A reset moves the player to the floor the server names and uses up one reset locally.
        // The count is not read back from the server.
        boxClubInfo.SetNewCurTowerId((int)pt.curr_tower);
        boxClubInfo.ReduceResetTimes();
        if (OnBoxClubReset != null) OnBoxClubReset();
    }

    protected void S2C_ClimbTowerSweep(Pt _pt)
    {
        pt_climb_tower_sweep_d2c1 pt = _pt as pt_climb_tower_sweep_d2c1;
        if (pt == null || boxClubInfo == null) return;
        // A sweep only moves the current floor.
        boxClubInfo.SetNewCurTowerId((int)pt.curr_tower);
        if (OnBoxClubSweep != null) OnBoxClubSweep();
    }

    protected void S2C_ClimbTowerFirstReward(Pt _pt)
    {
        pt_climb_tower_first_reward_d2c2 pt = _pt as pt_climb_tower_first_reward_d2c2;
        if (pt == null || boxClubInfo == null) return;
        // Marks the floor's first-pass reward as claimed. The floor id comes from the reply, not
        // from the request.
        boxClubInfo.SetFirstRewardPicked((int)pt.tower_id);
        if (OnBoxClubFirsetReward != null) OnBoxClubFirsetReward();
    }
}
