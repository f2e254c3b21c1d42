/*
 * The main player: entering the game (pt_usr_info_b102 builds MainPlayerInfo, pt_req_load_scene_b104
 * puts it into a scene), the server's value updates and buffs (pt_update_buff_b110), the server's
 * clock, which functions the task line has opened and the red points of the function buttons. The
 * managers of the player's own data (bag, tasks, guild, expeditions, outfits, mount) hang on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MainPlayerMng
{
    /// <summary>
    /// 新的主角信息建好（进入游戏）
    /// </summary>
    public static Action OnCreateNew;

    /// <summary>
    /// These managers are not assigned in this class; HasApplySubData treats a non-null
    /// inventoryMng as the sign that they exist.
    /// </summary>
    public InventoryMng inventoryMng;
    public TaskMng taskMng;
    public GuildMng guildMng;
    public HeroExpeditionMng heroExpeditionMng;
    public SuitMng suitMng;
    public MountMng mountMng;

    /// <summary>
    /// Null until a B102 packet arrives and again after UnRegist; the scene, property and buff
    /// handlers do nothing while it is null.
    /// </summary>
    protected MainPlayerInfo mainPlayerInfo;

    /// <summary>
    /// 服务器时间（秒）及收到它时的本地时间
    /// </summary>
    protected int serverTime;
    /// <summary>
    /// serverTime and serverTimeAt form one pair, both set in S2C_MainPlayerInfo; CurTime counts
    /// forward from them.
    /// </summary>
    protected float serverTimeAt;

    /// <summary>
    /// 已开启的功能（SysOpenRef的ID）
    /// </summary>
    protected List<int> openFunList = new List<int>();
    /// <summary>
    /// 有红点的功能
    /// </summary>
    protected List<FunctionTipTag> redPointList = new List<FunctionTipTag>();

    /// <summary>
    /// 新功能开启（SysOpenRef的ID）
    /// </summary>
    public Action<int> UpdateOpenFun;
    /// <summary>
    /// 功能红点变化
    /// </summary>
    public Action UpdateRedPointFun;
    /// <summary>
    /// 正在播放新功能开启
    /// </summary>
    public bool IsInSysFunOpen
    {
        // Zero means nothing is playing, so a function id of 0 could never be shown as playing.
        get { return sysFunOpenID != 0; }
    }
    /// <summary>
    /// 播放新功能开启（SysOpenRef的ID）
    /// </summary>
    public Action<int> DoOpenFun;
    /// <summary>
    /// 正在播放开启的功能，0为没有
    /// </summary>
    protected int sysFunOpenID;
    /// <summary>
    /// 等待播放开启的功能
    /// </summary>
    protected List<int> sysFunQueue = new List<int>();

    /// <summary>
    /// The existing instance is reused: UnRegist drops its handlers and state before Init registers
    /// them again, so no handler is registered twice.
    /// </summary>
    public static MainPlayerMng CreateNew()
    {
        if (GameCenter.mainPlayerMng == null)
        {
            MainPlayerMng res = new MainPlayerMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.mainPlayerMng.UnRegist();
            GameCenter.mainPlayerMng.Init();
            return GameCenter.mainPlayerMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xB102, S2C_MainPlayerInfo);
        MsgHander.Regist(0xB104, S2C_LoadScene);
        MsgHander.Regist(0xB105, S2C_UpdateProperty);
        MsgHander.Regist(0xB110, S2C_UpdateBuff);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB102, S2C_MainPlayerInfo);
        MsgHander.UnRegist(0xB104, S2C_LoadScene);
        MsgHander.UnRegist(0xB105, S2C_UpdateProperty);
        MsgHander.UnRegist(0xB110, S2C_UpdateBuff);
        // UnRegist leaves serverTime and the sub-managers as they are.
        mainPlayerInfo = null;
        openFunList.Clear();
        redPointList.Clear();
        sysFunQueue.Clear();
        sysFunOpenID = 0;
    }

    public MainPlayerInfo MainPlayerInfo
    {
        get { return mainPlayerInfo; }
    }

    /// <summary>
    /// 主角的子数据（背包等）已建立
    /// </summary>
    public bool HasApplySubData
    {
        get { return inventoryMng != null; }
    }

    /// <summary>
    /// 服务器当前时间（秒）；与倒计时（UITimer，整秒的Time.realtimeSinceStartup）同一时刻进秒
    /// </summary>
    public int CurTime
    {
        // Both clocks are truncated before subtracting, so the value steps on whole realtime
        // seconds; e.g. serverTime 1000 taken at 12.7 gives 1000 + 15 - 12 = 1003 at 15.2.
        get { return serverTime + (int)Time.realtimeSinceStartup - (int)serverTimeAt; }
    }

    /// <summary>
    /// 服务器当前时间（本地时区）
    /// </summary>
    public DateTime TimeDate
    {
        // CurTime is read as seconds since the Unix epoch in UTC and then converted to the
        // device's time zone.
        get { return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(CurTime).ToLocalTime(); }
    }

    /// <summary>
    /// 服务器当前时间（时:分）
    /// </summary>
    public string TimeNow
    {
        get { return TimeDate.ToString("HH:mm"); }
    }

    #region 功能开启
    /// <summary>
    /// 功能_type的第_index个开启项是否已开启；没有开启条件的功能一直开启
    /// </summary>
    public bool IsOpenFun(FunctionType _type, int _index = 1)
    {
        // _index is 1-based: if the config holds rows of this type with ids 7 and 9, _index 2
        // checks 9; if fewer rows match, or _index is 0 or less, the result is true.
        int count = 0;
        List<SysOpenRef> list = ConfigMng.Instance.SysOpenList();
        for (int i = 0; i < list.Count; i++)
        {
            // ++count runs only for rows of this type, because && skips it when sysId differs.
            if (list[i].sysId == (int)_type && ++count == _index)
            {
                return openFunList.Contains(list[i].id);
            }
        }
        return true;
    }

    /// <summary>
    /// 按主线任务进度更新开启的功能，新开启的逐个通知
    /// </summary>
    public void UpdateNewFun()
    {
        // Without playback nothing is queued, but PlayNextSysFun still starts a function left
        // waiting in the queue.
        UpdateNewFun(false);
    }

    /// <summary>
    /// 主线任务更新：新开启的功能还要逐个播放开启
    /// </summary>
    public void UpdateNewFunByTask(TaskInfo _info)
    {
        if (_info.TaskType == TaskType.Main)
        {
            UpdateNewFun(true);
        }
    }

    protected void UpdateNewFun(bool _play)
    {
        List<SysOpenRef> list = ConfigMng.Instance.SysOpenList();
        for (int i = 0; i < list.Count; i++)
        {
            // Needs taskMng set; the Contains check means each id is added and announced at most
            // once.
            if (!openFunList.Contains(list[i].id) && taskMng.IsTaskState(list[i].openTask, list[i].step))
            {
                openFunList.Add(list[i].id);
                if (_play)
                {
                    sysFunQueue.Add(list[i].id);
                }
                // UpdateOpenFun fires for each new id in config order, before any playback begins.
                if (UpdateOpenFun != null)
                {
                    UpdateOpenFun(list[i].id);
                }
            }
        }
        // Starts playback only if nothing is playing; otherwise the queue waits for
        // FinishCurSysID.
        PlayNextSysFun();
    }

    /// <summary>
    /// 正在播放开启的功能，0为没有
    /// </summary>
    public int SysFunOpenID
    {
        get { return sysFunOpenID; }
    }

    /// <summary>
    /// 当前功能开启播放完，播放下一个
    /// </summary>
    public void FinishCurSysID()
    {
        // The window that plays an opening must call this when done, or the rest of the queue
        // never plays.
        sysFunOpenID = 0;
        PlayNextSysFun();
    }

    protected void PlayNextSysFun()
    {
        if (sysFunOpenID != 0 || sysFunQueue.Count == 0) return;
        // The id is set before DoOpenFun runs, so IsInSysFunOpen is already true inside the
        // callback and a nested call cannot start a second one.
        sysFunOpenID = sysFunQueue[0];
        sysFunQueue.RemoveAt(0);
        if (DoOpenFun != null)
        {
            DoOpenFun(sysFunOpenID);
        }
    }
    #endregion

    #region 红点
    public bool HaveRedPoint(FunctionTipTag _tag)
    {
        return redPointList.Contains(_tag);
    }

    public void AddRedPoint(FunctionTipTag _tag)
    {
        // No duplicates are kept, and UpdateRedPointFun fires only when the list changes.
        if (redPointList.Contains(_tag)) return;
        redPointList.Add(_tag);
        if (UpdateRedPointFun != null)
        {
            UpdateRedPointFun();
        }
    }

    public void DeleteRedPoint(FunctionTipTag _tag)
    {
        // Remove returns false for a tag not in the list, so nothing fires then.
        if (!redPointList.Remove(_tag)) return;
        if (UpdateRedPointFun != null)
        {
            UpdateRedPointFun();
        }
    }

    /// <summary>
    /// 功能的完成进度：未做完（_cur小于_max）时有红点
    /// </summary>
    public void UpdateFunProcess(FunctionTipTag _tag, int _cur, int _max)
    {
        // E.g. 2 of 5 done adds the red point; 5 of 5, or more, removes it.
        if (_cur < _max)
        {
            AddRedPoint(_tag);
        }
        else
        {
            DeleteRedPoint(_tag);
        }
    }
    #endregion

    #region C2S
    /// <summary>
    /// 触碰场景物品（采集等）
    /// </summary>
    public void C2S_TouchSceneItem(uint _sceneItemID)
    {
        // The item's id travels as the data of a generic int action packet, tagged with
        // TouchSceneItem.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)MsgAcitonType.TouchSceneItem;
        msg.data = _sceneItemID;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    #region S2C
    /// <summary>
    /// 主角信息：建立新的主角信息
    /// </summary>
    protected void S2C_MainPlayerInfo(Pt _pt)
    {
        pt_usr_info_b102 pt = _pt as pt_usr_info_b102;
        if (pt == null) return;
        // The server clock is stamped with the local time of arrival so CurTime can count on from
        // it.
        serverTime = (int)pt.server_time;
        serverTimeAt = Time.realtimeSinceStartup;
        // A new player starts with no opened functions and no red points; UpdateNewFun rebuilds
        // the former from the tasks.
        openFunList.Clear();
        redPointList.Clear();
        mainPlayerInfo = new MainPlayerInfo(pt);
        // 读主角信息的管理器先建好，它们也听新主角的通知
        GameCenter.CreatePlayerMngs();
        // OnCreateNew fires only after the player info and the player's managers exist.
        if (OnCreateNew != null)
        {
            OnCreateNew();
        }
        if (GameCenter.loginMng.UpdateMainPlayInfoEvent != null)
        {
            GameCenter.loginMng.UpdateMainPlayInfoEvent();
        }
    }

    /// <summary>
    /// 进入场景
    /// </summary>
    protected void S2C_LoadScene(Pt _pt)
    {
        pt_req_load_scene_b104 pt = _pt as pt_req_load_scene_b104;
        // A scene packet that comes before the player info is dropped.
        if (pt == null || mainPlayerInfo == null) return;
        mainPlayerInfo.EnterScene(pt);
        // EnterScene runs first so that SceneID is the new scene when the game switches to it.
        GameCenter.instance.GoPlayGame(mainPlayerInfo.SceneID);
    }

    /// <summary>
    /// 主角数值更新
    /// </summary>
    protected void S2C_UpdateProperty(Pt _pt)
    {
        pt_update_property_b105 pt = _pt as pt_update_property_b105;
        if (pt == null || mainPlayerInfo == null) return;
        for (int i = 0; i < pt.property_list.Count; i++)
        {
            // Each entry of the packet is applied in the order sent.
            mainPlayerInfo.ChangeValue(pt.property_list[i]);
        }
        // The power display is refreshed once, after all values have changed.
        if (GameCenter.sceneMng.RefPowerUI != null) GameCenter.sceneMng.RefPowerUI();
    }

    /// <summary>
    /// 主角身上的buff
    /// </summary>
    protected void S2C_UpdateBuff(Pt _pt)
    {
        pt_update_buff_b110 pt = _pt as pt_update_buff_b110;
        if (pt == null || mainPlayerInfo == null) return;
        mainPlayerInfo.UpdateBuff(pt.buff_list);
    }
    #endregion
}
