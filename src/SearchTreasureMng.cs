/*
 * Keeps the player's current treasure hunt in step with the server and turns UI actions into
 * requests. CreateNew either builds an instance or reuses the one in GameCenter; Init registers
 * the info and reward handlers and then calls C2S_AskSearchTreasureFirst, because curAdventureInfo
 * is always null at that point when Init is reached through CreateNew. The info handler rebuilds
 * curAdventureInfo and refreshTimes, then raises UpdataSearchTreasureInfoEvent followed by
 * UpdataMultipleEvent. The reward handler turns the drawn items into preview equipment and raises
 * GetChestEvent. Each C2S method sends a single action code.
 */
using System;
using System.Collections.Generic;
using LitJson;

//寻宝数据管理类
public class SearchTreasureMng
{
    public SearchTreasureInfo curAdventureInfo;
    /// <summary>
    /// Profession read from the main player in Init and passed into every SearchTreasureInfo that
    /// the info handler builds.
    /// </summary>
    protected int playerProf;
    /// <summary>
    /// 刷新寻宝信息
    /// </summary>
    public Action UpdataSearchTreasureInfoEvent;
    /// <summary>
    /// 更新倍数信息
    /// </summary>
    public Action<SearchTreasureInfo> UpdataMultipleEvent;
    /// <summary>
    /// 领取宝箱
    /// </summary>
    public Action<List<EquipmentInfo>> GetChestEvent;

    public SearchTreasureMng()
    {
    }

    /// <summary>
    /// On the reuse path, UnRegist runs before Init, so the existing handlers are removed and
    /// curAdventureInfo is cleared before Init adds the handlers again. A new instance is returned
    /// without being stored in GameCenter.searchTreasureMng here.
    /// </summary>
    public static SearchTreasureMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.searchTreasureMng == null)
        {
            var tMng = new SearchTreasureMng();
            tMng.Init(_mng);
            return tMng;
        }

        GameCenter.searchTreasureMng.UnRegist();
        GameCenter.searchTreasureMng.Init(_mng);
        return GameCenter.searchTreasureMng;
    }

    protected void Init(MainPlayerMng _mng)
    {
        playerProf = _mng.MainPlayerInfo.Prof;
        
        MsgHander.Regist((int) NetMsgId.id_sc_archaeology_info, S2C_GetSearchTreasureInfo);
        MsgHander.Regist((int)NetMsgId.id_sc_archaeology_reward, S2C_GetSearchTreasureReward);
        if (curAdventureInfo == null)
        {
            C2S_AskSearchTreasureFirst();
        }
    }
    
    protected void UnRegist()
    {
        MsgHander.UnRegist((int)NetMsgId.id_sc_archaeology_info, S2C_GetSearchTreasureInfo);
        MsgHander.UnRegist((int) NetMsgId.id_sc_archaeology_reward, S2C_GetSearchTreasureReward);
        curAdventureInfo = null;
    }
    
    protected void S2C_GetSearchTreasureInfo(st.net.NetBase.Pt _pt)
    {
        pt_archaeology_d130 msg = _pt as pt_archaeology_d130;
        // A packet whose archaeology_id is 0 or less leaves curAdventureInfo as it was, which is
        // null if there was none yet. refreshTimes below is still overwritten.
        if ((int) msg.archaeology_id > 0)
        {
            curAdventureInfo = new SearchTreasureInfo((int) msg.archaeology_id,
                (int) msg.archaeology_time, 
                playerProf,
                (int) msg.add_rewards_time,
                (int) msg.add_rewards_succeed);
        }

        refreshTimes = (int) msg.refresh_time;

        // Progress is shown as curNum + 1 out of 10: curNum 3 shows 4, and with no hunt it shows
        // 0. For the same reason, UpdataMultipleEvent can be handed null.
        GameCenter.mainPlayerMng.UpdateFunProcess(FunctionTipTag.SearchTreasure,
            curAdventureInfo == null ? 0 : curAdventureInfo.curNum + 1, 10);

        if (UpdataSearchTreasureInfoEvent != null)
        {
            UpdataSearchTreasureInfoEvent();
        }

        if (UpdataMultipleEvent != null)
        {
            UpdataMultipleEvent(curAdventureInfo);
        }
    }

    protected void S2C_GetSearchTreasureReward(st.net.NetBase.Pt _pt)
    {
        pt_archaeology_reward_d131 msg = _pt as pt_archaeology_reward_d131;

        // Each draw entry becomes a PREVIEW EquipmentInfo built from its type, id and count, in
        // server order. An empty list still raises GetChestEvent with an empty list.
        List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
        for (int i = 0; i < msg.draw_item_list.Count; i++)
        {
            int itemType = (int) msg.draw_item_list[i].draw_item_type;
            int num = (int) msg.draw_item_list[i].draw_item_num;
            int itemID = (int) msg.draw_item_list[i].draw_item_id;

            var eq = new EquipmentInfo(itemType, itemID, num, EquipmentBelongTo.PREVIEW);
            if (eq!=null)
            {
                rewardList.Add(eq);
            }
        }
        // gifttype is set before the event is raised, so listeners already see EffctCommon.
        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;

        if (GetChestEvent != null)
        {
            GetChestEvent(rewardList);
        }
    }

    //通知服务器验收第一个寻宝任务
    public void C2S_AskSearchTreasureFirst()
    {
        // Sends only the action code and changes no local state.
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (ushort)ActionType.ActionTypeOrdinaryAdventure;

        NetMsgMng.SendMsg(pt);
    }

    //雇佣探险小队
    public void C2S_HireSearchTreasureTeam()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (ushort)ActionType.ActionTypeHireOrdinaryAdventureTeam;
        NetMsgMng.SendMsg(pt);
    }

    //重新开始探险
    public void C2S_ReloadSearchTreasure()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (ushort)ActionType.ActionTypeReloadOrdinaryAdventure;
        NetMsgMng.SendMsg(pt);
    }
    
    //免费刷新寻宝节点
    public void C2S_RefreshSearchTreasure()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (ushort)ActionType.ActionTypeRefreshOrdinaryAdventure;
        NetMsgMng.SendMsg(pt);
    }

    //领取宝箱奖励
    public void C2S_AskSearchTreasureReward()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (ushort)ActionType.ActionTypeArchaeologyRewardRequest;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 请求是否有加倍
    /// </summary>
    public void C2S_AskRewardMultiple()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (ushort)ActionType.ActionTypeArchaeologyMoreRewardRequest;
        NetMsgMng.SendMsg(pt);
    }

    //传送至宝箱处
    public void GoToPoint()
    {
        // Without a current hunt there is no scene or map point to trace to, so nothing happens.
        if (curAdventureInfo == null)
        {
            return;
        }
        GameCenter.curMainPlayer.TraceToArchaeologyPos(
            curAdventureInfo.SceneID, curAdventureInfo.MapPoint, ActionTypeAfterReach.WildeTreature);
        // After the trace starts, the fight UI is shown first and then the skill-release UI.
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE);
    }

    /// <summary>
    /// 刷新的次数从服务器拿，显示的总次数是由vip决定的。
    /// </summary>
    public string RefreshTimes
    {
        get
        {
            // Shows used over allowed: refreshTimes 2 with exArchTimes 5 gives "2/5". The
            // allowance is read from the VIP config for the current VIP level on every access.
            var vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            var randTimes = ConfigMng.Instance.GetVipRef(vipLv).exArchTimes;
            return refreshTimes + "/" + randTimes;
        }
    }

    /// <summary>
    /// 刷新的次数是否足够
    /// </summary>
    public bool CanRefreshTimeIsEnough
    {
        get
        {
            var vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            var randTimes = ConfigMng.Instance.GetVipRef(vipLv).exArchTimes;
            // True only while the used count is below the VIP allowance: 4 of 5 gives true, 5 of 5
            // gives false.
            return randTimes > refreshTimes;
        }
    }

    /// <summary>
    /// 当前刷新次数
    /// </summary>
    protected int refreshTimes;

}
