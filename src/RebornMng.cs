/*
 * Death and revival of the main player: when its HP drops to 0 it falls where it stands and the
 * revive window opens (in a dungeon the dungeon's own); the server tells how many revives were
 * bought today (each raises the price of the next) and when the player has revived.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class RebornMng
{
    /// <summary>
    /// 复活成功（复活方式，见RebornType）
    /// </summary>
    public Action<int> OnRebornEvent;
    /// <summary>
    /// 收到当日复活次数
    /// </summary>
    public Action OnGetRebornTimesEvent;

    protected int rebornTimes = -1;
    protected int successTime;
    protected Vector3 curPlayerPos;

    /// <summary>
    /// 自动复活（倒计时结束时复活）
    /// </summary>
    public bool AutoRelive;

    /// <summary>
    /// 当日已复活次数，-1为还没收到
    /// </summary>
    public int RebornTimes
    {
        get { return rebornTimes; }
    }

    /// <summary>
    /// 上次复活成功的时刻（Time.time，秒）
    /// </summary>
    public int SuccessTime
    {
        get { return successTime; }
    }

    /// <summary>
    /// 主角死亡的位置
    /// </summary>
    public Vector3 CurPlayerPos
    {
        get { return curPlayerPos; }
    }

    public static RebornMng CreateNew()
    {
        if (GameCenter.rebornMng == null)
        {
            RebornMng mng = new RebornMng();
            mng.Init();
            return mng;
        }
        GameCenter.rebornMng.UnRegist();
        GameCenter.rebornMng.Init();
        return GameCenter.rebornMng;
    }

    protected void Init()
    {
        MsgHander.Regist((int)NetMsgId.id_sc_reborn_times, S2C_GetRebornTimes);
        MsgHander.Regist((int)NetMsgId.id_sc_reborn, S2C_Reborn);
        MainPlayerMng.OnCreateNew += WatchMainPlayer;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)NetMsgId.id_sc_reborn_times, S2C_GetRebornTimes);
        MsgHander.UnRegist((int)NetMsgId.id_sc_reborn, S2C_Reborn);
        MainPlayerMng.OnCreateNew -= WatchMainPlayer;
        rebornTimes = -1;
        successTime = 0;
        AutoRelive = false;
    }

    /// <summary>
    /// 新的主角信息：看着它的血量
    /// </summary>
    protected void WatchMainPlayer()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += OnMainPlayerBaseUpdate;
    }

    /// <summary>
    /// 主角血量降到0：倒地，记下死亡位置，打开所在场景的复活界面
    /// </summary>
    protected void OnMainPlayerBaseUpdate(ActorBaseTag _tag, int _value, bool _fromInit)
    {
        MainPlayer player = GameCenter.curMainPlayer;
        if (_tag != ActorBaseTag.CurHP || _value > 0 || player == null || player.isDead) return;
        player.Dead(false);
        curPlayerPos = player.transform.position;
        GameCenter.uIMng.SwitchToUI(GameCenter.curGameStage.SceneType == SceneType.DUNGEONS ? GUIType.DUNGEONDEADWND : GUIType.DEADWND);
    }

    /// <summary>
    /// 请求当日复活次数
    /// </summary>
    public void C2S_GetRebornTimes()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)RebornAction.GETREBORNTIMES });
    }

    /// <summary>
    /// 请求复活，_type见RebornType
    /// </summary>
    public void C2S_AskReborn(int _type)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)RebornAction.ASKREBORN, data = (ulong)_type });
    }

    /// <summary>
    /// 公会副本中请求复活
    /// </summary>
    public void C2S_GuildDungeonAskReborn()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)RebornAction.GUILDDUNGEONREBORN });
    }

    protected void S2C_GetRebornTimes(Pt _pt)
    {
        pt_reborn_times_d1a0 pt = _pt as pt_reborn_times_d1a0;
        if (pt == null) return;
        rebornTimes = pt.reborn_times;
        if (OnGetRebornTimesEvent != null)
        {
            OnGetRebornTimesEvent();
        }
    }

    protected void S2C_Reborn(Pt _pt)
    {
        pt_reborn_d1a1 pt = _pt as pt_reborn_d1a1;
        if (pt == null) return;
        successTime = (int)Time.time;
        if (GameCenter.curMainPlayer != null)
        {
            GameCenter.curMainPlayer.Relive();
        }
        if (OnRebornEvent != null)
        {
            OnRebornEvent(pt.reborn_type);
        }
    }
}
