/*
 * Holds the list of missed activities whose rewards can be bought back, plus the total gold and
 * diamond cost of buying all of them. Each reply to protocol 53595 replaces the list, recomputes
 * both totals and reports them through OnSystemFindBackItemInfoUpdate. The buy-all methods check
 * these cached totals against the player's balance before sending, so the list has to arrive
 * first. Single buys send the id and currency with no local check. CreateNew reuses the GameCenter
 * instance, and re-registering clears the list and both totals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using st.net.NetBase;


/// <summary>
/// 系统找回数据管理器
/// </summary>
public class SystemFindBackMng
{
    
    /// <summary>
    /// 更新信息回调
    /// </summary>
    public Action<int, int> OnSystemFindBackItemInfoUpdate;
    /// <summary>
    /// 系统找回的总消耗
    /// </summary>
    protected int totalCoin = 0;
    /// <summary>
    /// The protocol handler writes the backing field directly, so a value set through this property
    /// is overwritten by the next list reply.
    /// </summary>
    public int TotalCoin
    {
        get
        {
            return totalCoin;
        }
        set
        {
            totalCoin = value;
        }
    }

    protected int totalDiamond = 0;
    public int TotalDiamond
    {
        get
        {
            return totalDiamond;
        }
        set
        {
            totalDiamond = value;
        }
    }
    /// <summary>
    /// 信息列表
    /// </summary>
    public List<SystemFindBackItemInfo> totalInfo = new List<SystemFindBackItemInfo>();
    /// <summary>
    /// 创建一个信息管理器
    /// </summary>
    public static SystemFindBackMng CreateNew()
    {
        if (GameCenter.systemFindBackMng == null)
        {
            SystemFindBackMng _mng = new SystemFindBackMng();
            _mng.Regist();
            return _mng;
        }
        else
        {
            GameCenter.systemFindBackMng.UnRegist();
            GameCenter.systemFindBackMng.Regist();
        }
        return GameCenter.systemFindBackMng;
    }

    /// <summary>
    /// 注册协议分发
    /// </summary>
    protected void Regist()
    {
        MsgHander.Regist(53595, S2C_OnGetSystemFindBackInfoList);
    }

    /// <summary>
    /// 反注册协议分发
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(53595, S2C_OnGetSystemFindBackInfoList);

        totalInfo.Clear();
        // With both totals at zero, a buy-all call made before the next list reply passes the
        // balance check.
        TotalCoin = 0;
        TotalDiamond = 0;
    }
    /// <summary>
    /// 获取系统找回信息列表
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_OnGetSystemFindBackInfoList(Pt _pt)
    {
        pt_retrueve_info_d15b _info = _pt as pt_retrueve_info_d15b;
        if (_info == null)
        {
            UnityEngine.Debug.LogError("协议pt_retrueve_info_d15b数据转换失败，相关客户端负责人：林晓东");
            return;
        }

        // The list and totals are reset only after a successful cast. A reply of the wrong type
        // logs an error and leaves the previous data unchanged.
        totalInfo.Clear();
        totalCoin = 0;
        totalDiamond = 0;
        for (int i = 0; i < _info.retrueve_info.Count; i++)
        {
            if (_info.retrueve_info[i] == null)
            {
                UnityEngine.Debug.LogError("协议pt_retrueve_info_d15b中，数据列表带有空数据，相关服务端负责人：陈志远");
                continue;
            }
            SystemFindBackItemInfo _item = new SystemFindBackItemInfo(_info.retrueve_info[i]);
            // Each entry adds its unit price times its count. For example, NeedCoin 500 with
            // SystemTimes 3 adds 1500 to the gold total. Null entries are skipped and add no cost.
            totalCoin += _item.NeedCoin * _item.SystemTimes;
            totalDiamond += _item.NeedDiamond * _item.SystemTimes;
            totalInfo.Add(_item);
        }
        if (OnSystemFindBackItemInfoUpdate != null)
        {
            OnSystemFindBackItemInfoUpdate(totalCoin, totalDiamond);
        }
    }

    /// <summary>
    /// 请求系统找回信息列表
    /// </summary>
    public void C2S_ApplySystemFindBackInfoList()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 1228;
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// 申请购买系统找回全部奖励，消耗金币
    /// </summary>
    public void C2S_CoinBuyAll()
    {
        if (GameCenter.mainPlayerMng == null )
        {
            UnityEngine.Debug.LogError("主角数据管理类为空，金币购买全部的操作中断，负责人：周海涛");
            return;
        }
        if (GameCenter.mainPlayerMng.MainPlayerInfo == null)
        {
            UnityEngine.Debug.LogError("主角数据管为空，金币购买全部的操作中断，负责人：周海涛");
            return;
        }
        // If the player lacks gold, client message 12 is shown with the name of item id 1, and no
        // request is sent.
        if (totalCoin > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            GameCenter.messageMng.AddClientMsg(12, new string[] { new EquipmentInfo(1, EquipmentBelongTo.PREVIEW).ItemName });
            return;
        }
        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 1230;
        // Payload 1 selects gold for buy-all action 1230. C2S_DiamondBuyAll sends 2 on the same
        // action, the same currency values that the single buys use.
        _pt.data = 1ul;
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// 申请购买系统找回全部奖励，消耗钻石
    /// </summary>
    public void C2S_DiamondBuyAll()
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo == null)
        {
            UnityEngine.Debug.LogError("主角数据管为空，钻石购买全部的操作中断，负责人：周海涛");
            return;
        }
        // The balance here is regular plus bound diamonds. A player holding 80 and 30 can cover a
        // total of up to 110.
        if (totalDiamond > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount)
        {
            GameCenter.messageMng.AddClientMsg(12, new string[] { new EquipmentInfo(2, EquipmentBelongTo.PREVIEW).ItemName });
            return;
        }
        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 1230;
        _pt.data = 2ul;
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// 申请购买单个系统找回奖励、使用金币购买
    /// </summary>
    public void C2S_CoinBuy(int _id)
    {
        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 1229;
        // The first field carries the entry id and the second carries the currency, with 1 for
        // gold as in the buy-all request.
        _pt.data_One = (UInt64)_id;
        _pt.data_Two = 1ul;
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// 申请购买单个系统找回奖励、使用钻石购买
    /// </summary>
    public void C2S_DiamondBuy(int _id)
    {
        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 1229;
        _pt.data_One = (UInt64)_id;
        _pt.data_Two = 2ul;
        NetMsgMng.SendMsg(_pt);
    }
}
