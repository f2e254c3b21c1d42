/*
 * Tracks the main player's mount on the client. It registers handlers for four server messages and
 * keeps the owned skins keyed by type, the skin in use and a MountInfo. Mount actions go back to
 * the server as generic action packets. CreateNew either builds a fresh instance or, when the
 * player manager already holds one, unhooks that one and re-initialises it in place, so handlers
 * and subscriptions are not added twice. Full-info and property messages refresh curMountInfo and
 * then recompute the mount red point, which is also recomputed on level changes and backpack
 * updates. Ride broadcasts are routed by uid to the main player or to another player in the scene.
 */
using System;
using st.net.NetBase;
using UnityEngine;

public class MountMng
{
    protected MainPlayerMng main;

    public System.Action OnMountEquipUpdate;

    public MountMng() { }

    /// <summary>
    /// Logs and returns null when _main is null. A new instance is only returned here, not assigned
    /// to _main.mountMng.
    /// </summary>
    public static MountMng CreateNew(MainPlayerMng _main)
    {
        if (_main == null)
        {
            UnityEngine.Debug.LogError("MainPlayerMng 为空");
            return null;
        }
        if (_main.mountMng == null)
        {
            MountMng mount = new MountMng();
            mount.Init(_main);
            return mount;
        }
        // UnRegist must run before Init. It detaches the old handlers and event subscriptions and
        // clears curMountInfo, so the re-initialised instance starts with empty mount data and
        // single registrations.
        _main.mountMng.UnRegist();
        _main.mountMng.Init(_main);
        return _main.mountMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        main = _main;
        // Message ids 57617 to 57620 pair with the four S2C handlers, and UnRegist removes the
        // same pairs. Any id added here needs a matching removal there.
        MsgHander.Regist(57617, S2C_GetMountInfo);
        MsgHander.Regist(57618, S2C_MountChange);
        MsgHander.Regist(57619, S2C_GetMountSkin);
        MsgHander.Regist(57620, S2C_OnMountRideUpdate);

        if (main != null)
        {
            // Both subscriptions hang off main, which is why UnRegist detaches them before setting
            // main to null.
            main.MainPlayerInfo.OnBaseUpdate += CheckBaseForTip;
            main.inventoryMng.OnBackpackUpdate += MountTip;
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(57617, S2C_GetMountInfo);
        MsgHander.UnRegist(57618, S2C_MountChange);
        MsgHander.UnRegist(57619, S2C_GetMountSkin);
        MsgHander.UnRegist(57620, S2C_OnMountRideUpdate);

        if (main != null)
        {
            main.MainPlayerInfo.OnBaseUpdate -= CheckBaseForTip;
            main.inventoryMng.OnBackpackUpdate -= MountTip;
        }
        // With curMountInfo cleared, the next full-info message builds a new MountInfo instead of
        // updating the old one.
        curMountInfo = null;
        main = null;
    }

    protected MountInfo curMountInfo;
    public MountInfo CurMountInfo
    {
        get { return curMountInfo; }
    }

    /// <summary>
    /// 皮肤Dic
    /// </summary>
    private FDictionary mountDic = new FDictionary();
    public FDictionary MountDic
    {
        get { return mountDic; }
    }

    /// <summary>
    /// 目前皮肤
    /// </summary>
    private int curUse;
    public int CurUse
    {
        get { return curUse; }
    }

    #region 接收服务端消息处理

    /// <summary>
    /// S2C 获取坐骑数据
    /// </summary>
    protected void S2C_GetMountInfo(Pt _pt)
    {
        pt_ret_ride_info_e111 pt = _pt as pt_ret_ride_info_e111;
        // The skin dictionary is cleared before the type check, so a packet of another type still
        // leaves it empty.
        mountDic.Clear();
        if (pt != null)
        {
            // The server's current skin becomes curUse, and each listed skin is stored under its
            // type.
            curUse = (int)pt.currskin;
            for (int i = 0; i < pt.skin.Count; i++)
            {
                mountDic.Add(pt.skin[i].type, pt.skin[i]);
            }

            // The first full-info packet creates the MountInfo bound to the main player's info.
            // Later packets update that same object in place.
            MountData data = new MountData(pt);
            if (curMountInfo == null)
            {
                curMountInfo = new MountInfo(data, main.MainPlayerInfo);
            }
            else
            {
                curMountInfo.Update(data);
            }
            // Runs after the data is stored because MountTip reads CanLevelUp and CanUpEq from
            // curMountInfo.
            MountTip();
        }
        else
        {
            UnityEngine.Debug.LogError("协议：e111 异常，后台小明");
        }
    }

    /// <summary>
    /// 坐骑被动的改变
    /// 当玩家被动加点改变时更新
    /// 切换坐骑时更新
    /// 升级等
    /// </summary>
    protected void S2C_MountChange(Pt _pt)
    {
        pt_ret_ride_prop_e112 pt = _pt as pt_ret_ride_prop_e112;
        if (pt != null)
        {
            // Each property is applied by name with its value cast to int. Without a MountInfo,
            // every entry is logged and dropped, but the tip refresh and OnMountEquipUpdate below
            // still run.
            for (int i = 0; i < pt.props.Count; i++)
            {
                if (curMountInfo != null)
                {
                    curMountInfo.UpdateMountInfo(pt.props[i].prop_name, (int)(pt.props[i].num));
                }
                else
                {
                    Debug.LogError("当前坐骑数据引用为空，小红");
                }
            }
            MountTip();

            if (OnMountEquipUpdate != null)
            {
                OnMountEquipUpdate();
            }
        }
        else
        {
            UnityEngine.Debug.LogError("协议：e111 异常，后台小明");
        }
    }

    /// <summary>
    /// 坐骑皮肤信息
    /// </summary>
    protected void S2C_GetMountSkin(Pt _pt)
    {
        Debug.LogWarning("S2C_GetMountSkin");
        pt_ret_skin_list_e113 pt = _pt as pt_ret_skin_list_e113;
        if (pt != null)
        {
            if (curMountInfo != null)
            {
                curMountInfo.UpdateMountSkin(pt.skins);
            }
            else
            {
                Debug.LogError("当前坐骑数据引用为空，小红");
            }
        }
    }

    /// <summary>
    /// 坐骑骑乘信息返回
    /// </summary>
    protected void S2C_OnMountRideUpdate(Pt _pt)
    {
        pt_broadcast_ride_info_e114 pt = _pt as pt_broadcast_ride_info_e114;
        if (pt != null)
        {
            ulong id = pt.uid;
            // For the local player, curUse is also updated. The mount is created or updated
            // through GameCenter's MainPlayerInfo, not through curMountInfo.
            if (id == GameCenter.curMainPlayer.id)
            {
                curUse = (int)pt.currskin;
                MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
                if (info != null)
                {
                    if (info.CurMountInfo == null)
                    {
                        info.UpdateMount(new MountInfo(new MountData(pt), info));
                    }
                    else
                    {
                        info.CurMountInfo.Update(pt);
                    }
                }
            }
            else
            {
                // Other players are looked up in the scene. A uid with no scene entry is ignored.
                OtherPlayerInfo info = GameCenter.sceneMng.GetOPCInfo(id);
                if (info != null)
                {
                    if (info.CurMountInfo == null)
                    {
                        info.UpdateMount(new MountInfo(new MountData(pt), info));
                    }
                    else
                    {
                        info.CurMountInfo.Update(pt);
                    }
                }
            }
        }

        // The suit event fires for every message on this id, including ones of another type or for
        // players not found.
        if (GameCenter.suitMng.OnGetSuitEvent != null)
        {
            GameCenter.suitMng.OnGetSuitEvent();
        }
    }
    #endregion

    #region 发送消息
    /// <summary>
    /// C2S 无需数据请求
    /// </summary>
    protected void C2S_NoDataAsk(MountAction _action)
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)_action
        });
    }

    /// <summary>
    /// C2S 需要一个整数型数据的请求
    /// </summary>
    protected void C2S_OneDataAsk(MountAction _action, int _dataOne)
    {
        // Every single-value action shares this packet, with the value carried as ulong.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)_action,
            data = (ulong)_dataOne
        });
    }

    /// <summary>
    /// 切换骑乘状态
    /// </summary>
    public void C2S_UpdateRideState(bool _ride)
    {
        // Ride requests are dropped without a message while the Mount function is not open. The
        // other requests below have no such check.
        if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount))
        {
            return;
        }
        C2S_OneDataAsk(MountAction.MOUNT_RIDE_STATE, _ride ? 1 : 0);
    }

    /// <summary>
    /// 激活坐骑
    /// </summary>
    public void C2S_GetMount()
    {
        C2S_NoDataAsk(MountAction.GETMOUNT);
    }

    /// <summary>
    /// 升级坐骑装备
    /// </summary>
    /// <param name="_id">id</param>
    public void C2S_UpgradeEQ(int _id)
    {
        C2S_OneDataAsk(MountAction.UPEQ, _id);
    }

    /// <summary>
    /// 喂食坐骑，提升亲密度和体力
    /// </summary>
    /// <param name="_times">次数</param>
    public void C2S_FeedMount(int _times)
    {
        C2S_OneDataAsk(MountAction.FEEDMOUNT, _times);
    }

    /// <summary>
    /// 切换皮肤
    /// </summary>
    public void C2S_ChangeMount(int _id)
    {
        C2S_OneDataAsk(MountAction.CHANGEMOUNT, _id);
    }

    #endregion

    /// <summary>
    /// Adds the Mount red point when the mount can level up or upgrade equipment, and removes it
    /// otherwise. With no mount data yet, it does nothing and leaves any existing red point as it
    /// was.
    /// </summary>
    public void MountTip()
    {
        if (CurMountInfo == null)
        {
            return;
        }
        if (CurMountInfo.CanLevelUp || CurMountInfo.CanUpEq)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Mount);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Mount);
        }
    }

    /// <summary>
    /// Only Level changes trigger a refresh. The value and state arguments are not read.
    /// </summary>
    protected void CheckBaseForTip(ActorBaseTag _tag, int _value,bool _state)
    {
        if (_tag != ActorBaseTag.Level)
        {
            return;
        }
        MountTip();
    }
}
