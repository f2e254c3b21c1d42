/*
 * Tracks the seven-day and daily target progress sent by the server, collects the rewards of a
 * claimed target, and keeps the welfare red-point and effect flags. It also sends the player from
 * a target to the window where that target is worked on. Three handlers fill sevenTargetInfoDic,
 * everyTargetInfoDic and receiveRewardList; each clears its collection first and then raises its
 * own event. The main-info and reward handlers also call Refresh, which recomputes targetRedPoint
 * and targetEffect from the seven-day entries and their config. ActionToUI checks JugeIsFunOpen
 * before most of its jumps.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class SevenTargetMng
{
    /// <summary>
    /// 七日目标详细数据更新
    /// </summary>
    public Action OnSevenTargetInfoUpdate;
    /// <summary>
    /// 每日目标详细数据更新
    /// </summary>
    public Action OnEveryTargetInfoUpdate;
    /// <summary>
    /// 领取奖励之后的物品列表刷新事件
    /// </summary>
    public Action OnReceiveRewardUpdate;

    /// <summary>
    /// 福利红点标识
    /// </summary>
    public bool targetRedPoint;
    /// <summary>
    /// 福利主界面特效显示标识
    /// </summary>
    public bool targetEffect;
    /// <summary>
    /// 福利红点显示事件
    /// </summary>
    public Action OnTargetRedPointEvent;

    /// <summary>
    /// 开服天数
    /// </summary>
    protected int targetDays = 1;
    /// <summary>
    /// 获取正常开服天数
    /// </summary>
    public int TargetDays
    {
        // Defaults to 1 and is reset to 1 by Init and UnRegist. Otherwise it is set only from the
        // day field of a main-info packet.
        get { return targetDays; }
        set { targetDays = value; }
    }
    /// <summary>
    /// 七日目标相关数据
    /// </summary>
    protected FDictionary sevenTargetInfoDic = new FDictionary();
    /// <summary>
    /// 每日目标数据
    /// </summary>
    protected FDictionary everyTargetInfoDic = new FDictionary();
    /// <summary>
    /// Rebuilt by every reward packet. Because it is cleared before the cast, a packet of another
    /// type leaves it empty.
    /// </summary>
    public List<EquipmentInfo> receiveRewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 获取某个七日目标的数据
    /// </summary>
    public SevenTargetInfo GetSevenTargetInfoById(int _id)
    {
        // Returns null when the id is absent or the stored value is not a SevenTargetInfo. Keys
        // are the rewards_id values from the last main-info packet.
        if (sevenTargetInfoDic.ContainsKey(_id))
        {
            return sevenTargetInfoDic[_id] as SevenTargetInfo;
        }

        return null;
    }

    /// <summary>
    /// 获取某一个每日目标的数据
    /// </summary>
    public SevenTargetInfo GetEveryTargetInfoById(int _id)
    {
        // The same lookup over the daily targets, keyed by target_id from the last daily packet.
        if (everyTargetInfoDic.ContainsKey(_id))
        {
            return everyTargetInfoDic[_id] as SevenTargetInfo;
        }

        return null;
    }

    public static SevenTargetMng CreateNew(MainPlayerMng _mng)
    {
        // A null player manager logs an error and returns null without touching any existing
        // instance.
        if (_mng == null)
        {
            UnityEngine.Debug.LogError("主角管理类为空，构造SevenTargetMng失败，程序：王明");
            return null;
        }

        if (GameCenter.sevenTargetMng == null)
        {
            var mng = new SevenTargetMng();
            mng.Init(_mng);
            return mng;
        }

        // The existing instance is unregistered and then re-initialised, so it returns with fresh
        // handlers and default state.
        GameCenter.sevenTargetMng.UnRegist(_mng);
        GameCenter.sevenTargetMng.Init(_mng);
        return GameCenter.sevenTargetMng;
    }

    protected void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist((int)NetMsgId.id_sc_target_day_info, S2C_GotEveryTargetInfo);
        MsgHander.Regist((int)NetMsgId.id_sc_target_succeed_receive, S2C_GotRewardInfo);
        MsgHander.Regist((int)NetMsgId.id_sc_seven_day_target, S2C_GotTargetMainInfo);

        // Resets state to the same defaults UnRegist uses, so a reused instance looks like a fresh
        // one until the server sends data.
        TargetDays = 1;
        sevenTargetInfoDic.Clear();
        everyTargetInfoDic.Clear();
        receiveRewardList.Clear();
        targetRedPoint = false;
        targetEffect = false;
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        // Removes the three handlers and clears the same state that Init resets.
        MsgHander.UnRegist((int)NetMsgId.id_sc_target_day_info, S2C_GotEveryTargetInfo);
        MsgHander.UnRegist((int)NetMsgId.id_sc_target_succeed_receive, S2C_GotRewardInfo);
        MsgHander.UnRegist((int)NetMsgId.id_sc_seven_day_target, S2C_GotTargetMainInfo);

        TargetDays = 1;
        sevenTargetInfoDic.Clear();
        everyTargetInfoDic.Clear();
        receiveRewardList.Clear();
        targetRedPoint = false;
        targetEffect = false;
    }

    protected void S2C_GotTargetMainInfo(Pt _info)
    {
        // The dictionary is cleared before the cast. A packet that is not
        // pt_seven_day_target_rewards_info_d184 therefore leaves it empty and raises no event.
        sevenTargetInfoDic.Clear();
        var info = _info as pt_seven_day_target_rewards_info_d184;
        if (info != null)
        {
            TargetDays = (int)info.day;
            int listCount = info.seven_day_target_rewards_list.Count;
            if (listCount > 0)
            {
                for (int i = 0; i < listCount; i++)
                {
                    var item = info.seven_day_target_rewards_list[i];
                    // For a repeated rewards_id, the first entry is kept and later ones are
                    // skipped.
                    if (!sevenTargetInfoDic.ContainsKey((int)item.rewards_id))
                    {
                        sevenTargetInfoDic[(int)item.rewards_id] = new SevenTargetInfo(item);
                    }
                }
            }

            // Refresh runs before OnSevenTargetInfoUpdate, so the flags are current when listeners
            // react. Refresh itself may raise OnTargetRedPointEvent first.
            Refresh();

            if (OnSevenTargetInfoUpdate != null) OnSevenTargetInfoUpdate();
        }
    }

    protected void S2C_GotEveryTargetInfo(Pt _info)
    {
        // Works like the main-info handler but is keyed by target_id, with the first entry kept on
        // duplicates. It does not call Refresh, because the flags depend only on the seven-day
        // entries.
        everyTargetInfoDic.Clear();
        var info = _info as pt_seven_day_target_info_d183;
        if (info != null)
        {
            int listCount = info.seven_day_target_info_list.Count;
            if (listCount > 0)
            {
                for (int i = 0; i < listCount; i++)
                {
                    var item = info.seven_day_target_info_list[i];
                    if (!everyTargetInfoDic.ContainsKey((int)item.target_id))
                    {
                        everyTargetInfoDic[(int)item.target_id] = new SevenTargetInfo(item);
                    }
                }
            }

            if (OnEveryTargetInfoUpdate != null) OnEveryTargetInfoUpdate();
        }
    }

    protected void S2C_GotRewardInfo(Pt _info)
    {
        receiveRewardList.Clear();
        var info = _info as pt_seven_day_target_succeed_d185;
        if (info != null)
        {
            if (info.item_list.Count > 0)
            {
                for (int i = 0; i < info.item_list.Count; i++)
                {
                    // Each item becomes a PREVIEW EquipmentInfo built from its id and count, in
                    // server order.
                    var itemid = (int)info.item_list[i].item_id;
                    var num = (int)info.item_list[i].item_num;
                    var eq = new EquipmentInfo(itemid, num, EquipmentBelongTo.PREVIEW);
                    if (eq != null)
                    {
                        receiveRewardList.Add(eq);
                    }
                }
            }

            // Only a non-empty list sets gifttype and is passed to RandomBoxReward, and only when
            // the current stage is a PlayGameStage. Refresh and OnReceiveRewardUpdate run for
            // every packet that casts.
            if (receiveRewardList.Count != 0)
            {
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                var playStage = GameCenter.curGameStage as PlayGameStage;
                if (playStage != null)
                {
                    playStage.RandomBoxReward(receiveRewardList);
                }
            }

            Refresh();
            if (OnReceiveRewardUpdate != null) OnReceiveRewardUpdate();
        }
    }

    public void C2S_RequestTargetMainInfo()
    {
        var _pt = new pt_action_d002();
        _pt.action = (ushort)ActionType.ActionTypeSevenDayTargetAsk;
        NetMsgMng.SendMsg(_pt);
    }

    public void C2S_RequestEveryTargetInfo(int _id)
    {
        var _pt = new pt_action_int_d003();
        _pt.action = (ushort)ActionType.ActionTypeInDayTargetInfoAsk;
        // The id travels in the data field, cast to ulong.
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }

    public void C2S_RequestTargetReward(int _id)
    {
        // Same packet shape as the daily request, but with the reward action code.
        var _pt = new pt_action_int_d003();
        _pt.action = (ushort)ActionType.ActionTypeTargetRewardAsk;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }


    protected void Refresh()
    {
        // Both flags are cleared first. If the SevenTarget function is closed, they stay false and
        // OnTargetRedPointEvent is not raised.
        targetRedPoint = false;
        targetEffect = false;
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.SevenTarget))
        {
            foreach (SevenTargetInfo info in sevenTargetInfoDic.Values)
            {
                // Claimed targets and targets without a config entry are skipped. With valCount
                // 10, a TargetNum of 10 sets targetRedPoint and a TargetNum of 7 sets
                // targetEffect; a TargetNum above 10 sets neither.
                if (!info.HasReceive)
                {
                    var refInfo = ConfigMng.Instance.GetTargetMainRef(info.SevenID);
                    if (refInfo != null)
                    {
                        if (info.TargetNum == refInfo.valCount)
                        {
                            targetRedPoint = true;
                        }

                        if (info.TargetNum < refInfo.valCount)
                        {
                            targetEffect = true;
                        }
                    }
                }
            }

            if (OnTargetRedPointEvent != null) OnTargetRedPointEvent();
        }
    }

    /// <summary>
    /// 判断功能是否开启
    /// </summary>
    protected bool JugeIsFunOpen(int _systemID, int _tabID)
    {
        // The system id is cast to FunctionType and checked together with the tab. When the
        // function is closed, client message 163 is queued before false is returned.
        var isFunOpen = GameCenter.mainPlayerMng.IsOpenFun((FunctionType) _systemID, _tabID);
        if (!isFunOpen)
        {
            GameCenter.messageMng.AddClientMsg(163);
        }
        return isFunOpen;
    }

    /// <summary>
    /// 跳转页面
    /// </summary>
    public void ActionToUI(FunctionType _type, int _sysTwo)
    {
        // Each case maps a function type and a sub-tab to a window. Most cases first call
        // JugeIsFunOpen with a fixed system id and return when it reports closed. A _sysTwo value
        // that matches no branch opens nothing, even after the check passes.
        switch (_type)
        {
            case FunctionType.Achievement:
                if (!JugeIsFunOpen(2, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT);
                break;
            case FunctionType.Bag:
                GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);
                break;
            case FunctionType.Forging:
                if (!JugeIsFunOpen(6, _sysTwo)) return;
                // With no entries in EquipDictionary, the forging window is not opened and no
                // message is shown.
                if (GameCenter.inventoryMng.EquipDictionary.Count == 0)
                {
                    return;
                }
                if (_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG);
                }
                if (_sysTwo == 2)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STARUP);
                }
                if (_sysTwo == 3)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.RECAST);
                }
                if (_sysTwo == 4)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.INLAY);
                }
                break;
            case FunctionType.Skill:
                if (!JugeIsFunOpen(7, _sysTwo)) return;
                // Only sub-tabs 1 (upgrade) and 3 (mastery) lead anywhere.
                if (_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE);
                }
                if (_sysTwo == 3)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.MASTERY);
                }
                break;
            case FunctionType.Relic:
                if (!JugeIsFunOpen(8, _sysTwo)) return;
                GameCenter.relicMng.C2S_RequestNeedItemNum();
                GameCenter.uIMng.SwitchToUI(GUIType.ANCIENTRELIC);
                break;
            case FunctionType.Entourage:
                if (!JugeIsFunOpen(9, _sysTwo)) return;
                // With no active entourage, JacketPotOpenType is set to RANDCHEST and the
                // random-chest window opens instead of the entourage window.
                if (GameCenter.entourageMng.CurActiveEntourageNum == 0)
                {
                    GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                    GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
                    return;
                }
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN);
                break;
            case FunctionType.Pet:
                // The open check uses tab 1 whatever _sysTwo is; _sysTwo then picks foundation (1)
                // or improvement (2).
                if (!JugeIsFunOpen(10, 1)) return;
                if (_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETFOUDATION);
                }
                if (_sysTwo == 2)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETIMPROVEMENT);
                }
                break;
            case FunctionType.Mount:
                // As with Pet, the open check uses tab 1; _sysTwo 1, 2 or 3 picks the change, feed
                // or equipment page.
                if (!JugeIsFunOpen(11, 1)) return;
                if (_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTCHANGE);
                }
                if (_sysTwo == 2)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTFEED);
                }
                if (_sysTwo == 3)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTEQ);
                }
                break;
            case FunctionType.Union:
                if (!JugeIsFunOpen(14, _sysTwo)) return;
                // A player outside a guild gets client message 358 instead of the guild window.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDEDAILY);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(358);
                }
                break;
            case FunctionType.Dragon:
                if (!JugeIsFunOpen(18, _sysTwo)) return;
                GameCenter.dungeonMng.C2S_RequestDGFreeNum();
                GameCenter.uIMng.SwitchToUI(GUIType.ChapterDungen);
                break;
			case FunctionType.Explore:
				if (!JugeIsFunOpen(20, _sysTwo)) return;
				// Only 1 (post reward) and 3 (treasure search) open a window.
				if (_sysTwo == 1)
				{     
					GameCenter.uIMng.SwitchToUI(GUIType.POSTREWARD);
				}
				if (_sysTwo == 3)
				{
					GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
				}
				break;
            case FunctionType.TestField:
                if (!JugeIsFunOpen(21, _sysTwo)) return;
                // _sysTwo 1, 2 and 3 open the trial window on the Exp, Gold or Grass tab.
                if (_sysTwo == 1)
                {
                    NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Exp);
                }
                if(_sysTwo == 2)
                {
                    NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Gold);
                }
                if (_sysTwo == 3)
                {
                    NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Grass);
                }
                break;
            case FunctionType.Luck:
                if (!JugeIsFunOpen(22, _sysTwo)) return;
                GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
                break;
            case FunctionType.Activate:
                if (!JugeIsFunOpen(24, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.ACTIVITYEVERYDAYS);
                break;
            case FunctionType.HeroBattle:
                if (!JugeIsFunOpen(25, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);
                break;
            case FunctionType.Camp:
                // Checked with tab 1; _sysTwo 1 opens the base page and 2 the fight page.
                if (!JugeIsFunOpen(26, 1)) return;
                if (_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.CAMPMAIN, SubGUIType.CAMPBASE);
                }
                if (_sysTwo == 2)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.CAMPMAIN, SubGUIType.CAMPFIGHT);
                }
                break;
            case FunctionType.Boss:
                if (!JugeIsFunOpen(27, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS);
                break;
            case FunctionType.Arena:
                if (!JugeIsFunOpen(28, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE);
                break;
            case FunctionType.Abyss:
                if (!JugeIsFunOpen(29, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ABYSS);
                break;
            case FunctionType.FightPVP:
                if (!JugeIsFunOpen(35, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD);
                break;
            case FunctionType.WorldFight:
                // Checked with tab 1; _sysTwo 1, 3 and 4 open the base, task and king-square
                // pages, and 2 opens nothing.
                if (!JugeIsFunOpen(37, 1)) return;
                if (_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.COUNTRYFIGHTBASE);
                }
                if (_sysTwo == 3)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.COUNRYTASK);
                }
                if (_sysTwo == 4)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.KINGSQUAREWAR);
                }
                break;
            case FunctionType.Miliatry:
                if (!JugeIsFunOpen(40, _sysTwo)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.MILITARY);
                break;
			case FunctionType.Growhappy:
				// This case, like Bag, Title, the guild cases and FittingRoom, skips the open
				// check entirely.
				GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND);
				break;
            case FunctionType.HeroExpedition:
                if (!JugeIsFunOpen(46, _sysTwo)) return;
                // An active entourage is required; with none, nothing opens and no message is
                // queued.
                if (GameCenter.entourageMng.CurActiveEntourageNum == 0)
                {
                    return;
                }
                GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION);
                break;
            case FunctionType.Title:
                if(_sysTwo == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.TITLE);
                }
                break;
            case FunctionType.GuildWages:
                // Wages and red box are generated with GenGUI and leave GUILDMAIN in place,
                // whereas the guild cases below release GUILDMAIN before switching.
                GameCenter.uIMng.GenGUI(GUIType.GUILDWAGES, true);
                break;
            case FunctionType.GuildRedBox:
                GameCenter.uIMng.GenGUI(GUIType.GUILDREDBOX, true);
                break;
            case FunctionType.GuildHeroRent:
                // Uses the same system id 46 as hero expedition, but with tab 1, and also requires
                // an active entourage.
                if (!JugeIsFunOpen(46, 1)) return;
                if (GameCenter.entourageMng.CurActiveEntourageNum == 0) return;
                GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
                GameCenter.uIMng.SwitchToUI(GUIType.HERORENT);
                break;
            case FunctionType.GuildDungeon:
                GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDNEWDUNGEON);
                break;
            case FunctionType.GuildTask:
                GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDEDAILY);
                break;
            case FunctionType.GuildStore:
                GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDSTROE);
                break;
            case FunctionType.FittingRoom:
                GameCenter.uIMng.SwitchToUI(GUIType.FITTINGROOM, SubGUIType.CLOTH);
                break;
            default:
                break;
        }
    }
}
