/*
 * Shows a pop-up list of actions on another player, built in one of three contexts: the ranking
 * list, the guild member list or chat. A static opener creates or fetches the window and then
 * calls the matching Ref method. That method hides every button, stores the target's ID, name and
 * camp in fields, turns on only the buttons that context and the viewer's camp or guild rank
 * allow, and repacks the grid. Each button handler later reads those stored fields to send its
 * request or open another window. Most handlers then release the menu.
 */
using System;
using UnityEngine;
public class CheckMenuWnd : GUIBase
{
    public GameObject closeBtn;//关闭按钮
    public UIGrid grid;//列表
    public GameObject checkData;//查看资料
    public GameObject addFriend;//添加好友
    public GameObject chat;//聊天
    public GameObject team;//邀请组队
    public GameObject guildInv;//公会邀请
    public GameObject kickGuild;//踢出公会
    public GameObject turnGuildLeader;//转让会长
    public GameObject viceGuildLeader;//任命副会长
    public GameObject elder;//任命长老
    public GameObject dropMember;//降级成员
    public GameObject addBlackList;//添加到黑名单
    /// <summary>
    /// Viewer's camp, compared with the target's camp to decide whether friend, team and
    /// guild-invite buttons appear; set in Awake and again by every opener before its Ref call.
    /// </summary>
    protected int myCampId;
    /// <summary>
    /// Target player's ID, written by each Ref method and read by most click handlers, so a handler
    /// acts on whoever the menu was last built for.
    /// </summary>
    protected UInt64 otherPlayerID;
    protected string otherName;
    protected int otherCampID;
    /// <summary>
    /// Only set by OpenMenuByGuildWnd; RefGuild reads it without a null check.
    /// </summary>
    private GuildInfo myInfo;//我所属的公会信息

    /// <summary>
    /// Buttons are wired only if assigned, so a prefab may leave any of them out and every later
    /// use of a button is guarded the same way.
    /// </summary>
    private void Awake()
    {
        this.mutualExclusion = false;
        this.layer = GUIZLayer.NORMALWINDOW;
        if (null != closeBtn)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
        }
        if (null != checkData)
        {
            UIEventListener.Get(checkData.gameObject).onClick = ClickCheckData;
        }
        if (null != addFriend)
        {
            UIEventListener.Get(addFriend.gameObject).onClick = ClickAddFriend;
        }
        if (null != chat)
        {
            UIEventListener.Get(chat.gameObject).onClick = ClickChat;
        }
        if (null != team)
        {
            UIEventListener.Get(team.gameObject).onClick = ClickTeam;
        }
        if (null != guildInv)
        {
            UIEventListener.Get(guildInv.gameObject).onClick = ClickGuildInv;
        }
        if (null != kickGuild)
        {
            UIEventListener.Get(kickGuild.gameObject).onClick = ClickKickGuild;
        }
        if (null != turnGuildLeader)
        {
            UIEventListener.Get(turnGuildLeader.gameObject).onClick = ClickTurnGuildLeader;
        }
        if (null != viceGuildLeader)
        {
            UIEventListener.Get(viceGuildLeader.gameObject).onClick = ClickViceGuildLeader;
        }
        if (null != elder)
        {
            UIEventListener.Get(elder.gameObject).onClick = ClickElder;
        }
        if (null != dropMember)
        {
            UIEventListener.Get(dropMember.gameObject).onClick = ClickDropMember;
        }
        if (null != addBlackList)
        {
            UIEventListener.Get(addBlackList.gameObject).onClick = ClickAddBlackList;
        }
        // This is read once when the object wakes; the openers read it again so each open compares
        // against the current camp.
        myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    /// <summary>
    /// 排行榜操作
    /// </summary>
    public static void OpenMenuByRankingWnd(RankingInfo _info, Vector3 _position)
    {
        // The window is created or shown first so GetGui can return it; if it still comes back
        // null nothing is built and no error is raised.
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
        CheckMenuWnd win = GameCenter.uIMng.GetGui<CheckMenuWnd>();
        if (null != win)
        {
            win.myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            win.RefRanking(_info, _position);
        }
    }
    /// <summary>
    /// 行会成员操作
    /// </summary>
    public static void OpenMenuByGuildWnd(GuildMemberData _data, Vector3 _position)
    {
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
        CheckMenuWnd win = GameCenter.uIMng.GetGui<CheckMenuWnd>();
        if (null != win)
        {
            win.myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            // Must be assigned before RefGuild, which reads myInfo.MyPosition straight away and
            // would throw on a null.
            win.myInfo = GameCenter.guildMng.MyGuildInfo;
            win.RefGuild(_data, _position);
        }
    }
    /// <summary>
    /// 聊天操作
    /// </summary>
    public static void OpenMenuByChatWnd(UInt64 _playerID, string _name, int _camp, Vector3 _position)
    {
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
        CheckMenuWnd win = GameCenter.uIMng.GetGui<CheckMenuWnd>();
        if (null != win)
        {
            win.myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            win.RefChat(_playerID, _name, _camp, _position);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void OnClickClose(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 查看资料
    /// </summary>
    void ClickCheckData(GameObject _obj)
    {
        // The preview window is opened before the data request is sent, and the menu is closed
        // last.
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
        GameCenter.previewManager.C2S_AskOPCPreview(otherPlayerID);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 添加好友
    /// </summary>
    void ClickAddFriend(GameObject _obj)
    {
        // The 50-entry cap counts newMyFriendMng's list, while the request goes through
        // myFriendMng. If the target is already a friend, nothing is sent and no message is shown.
        // The menu closes in every case.
        if(GameCenter.newMyFriendMng.myFriendsList.Count < 50)
        {
            if (!GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(otherPlayerID))
            {
                GameCenter.myFriendMng.C2S_RequestAddFriend(otherPlayerID);
            }
        }
        else
        {
            // Shown only when the list is full; the menu still closes on the next line.
            GameCenter.messageMng.AddClientMsg(80);
        }
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 聊天
    /// </summary>
    void ClickChat(GameObject _obj)
    {
        //打开聊天界面
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
        // Closes the menu and every window that can open it, plus the chat window, before
        // switching chat to a private conversation. The conversation is keyed by the stored name,
        // not the ID.
        GameCenter.uIMng.ReleaseGUI(GUIType.RANKING);
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHAT);
        GameCenter.chatMng.SelectChatTypeByAnotherFun(ChatInfo.Type.Private, otherName);
    }
    /// <summary>
    /// 组队
    /// </summary>
    void ClickTeam(GameObject _obj)
    {
        GameCenter.teamMng.C2S_TeamInvite(otherPlayerID);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 公会邀请
    /// </summary>
    void ClickGuildInv(GameObject _obj)
    {
        // Checks the viewer's own guild rights directly, whichever opener built the menu. Without
        // the invite right it shows a message and returns, leaving the menu open.
        if (GameCenter.guildMng.MyGuildInfo.Authority.invitation == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        GameCenter.guildMng.C2S_JoinUs(GuildAction.JoinUs,otherPlayerID);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 踢出公会
    /// </summary>
    void ClickKickGuild(GameObject _obj)
    {
        // Sends the kick request at once with no confirmation step here.
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD,otherPlayerID);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 转让会长
    /// </summary>
    void ClickTurnGuildLeader(GameObject _obj)
    {
        // The transfer request goes out only while DungeonPlayerDic is empty. Otherwise a message
        // is shown and the menu stays open so the viewer can pick another action.
        if (GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic.Count == 0)
        {
            // The four rank buttons send the same POSITIONCHANGE request and differ only in the
            // number passed: 1 here, 2 for vice leader, 3 for elder and 4 for drop member.
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 1);
            GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(425);
        }
    }
    /// <summary>
    /// 任命副会长
    /// </summary>
    void ClickViceGuildLeader(GameObject _obj)
    {
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 2);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 任命长老
    /// </summary>
    void ClickElder(GameObject _obj)
    {
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 3);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 降级成员
    /// </summary>
    void ClickDropMember(GameObject _obj)
    {
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 4);
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 添加到黑名单
    /// </summary>
    void ClickAddBlackList(GameObject _obj)
    {
        // Skips the request when the target is already on the block list; the menu closes either
        // way.
        if (!GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(otherPlayerID))
        {
            GameCenter.myFriendMng.C2S_AddBlackListForId(otherPlayerID);
        }
        GameCenter.uIMng.ReleaseGUI(GUIType.CHECKMENU);
    }
    /// <summary>
    /// 刷新排行榜
    /// </summary>
    public void RefRanking(RankingInfo _info, Vector3 _position)
    {
        // Clears buttons left over from the last context first, because each Ref method only
        // switches buttons on.
        HideBtn();
        this.gameObject.transform.localPosition = _position;
        // With a null entry every button stays hidden, the stored target fields keep their old
        // values, and the grid is not repacked.
        if (null != _info)
        {
            otherPlayerID = _info.RankID;
            otherName = _info.RankName;
            otherCampID = _info.RankCamp;
            // Friend, team and guild invite appear only for a target in the viewer's camp. Profile
            // and chat appear for any camp.
            if (myCampId == otherCampID)//同阵营
            {
                if (null != addFriend)//添加好友
                {
                    addFriend.SetActive(true);
                }
                if (null != team)//邀请组队
                {
                    team.SetActive(true);
                }
                if (null != guildInv)//公会邀请
                {
                    bool showInv = false;
                    // Guild invite is shown only when the viewer's JoinOurGuilde flag is set.
                    // Whether the viewer holds the invite right is checked later, on click.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.JoinOurGuilde)
                    {
                        showInv = true;
                    }
                    guildInv.SetActive(showInv);
                }
            }
            if (null != checkData)//查看资料
            {
                checkData.SetActive(true);
            }
            if (null != chat)//聊天
            {
                chat.SetActive(true);
            }
            // Repacks the grid after visibility changes so the shown buttons sit together without
            // gaps.
            if (null != grid)
            {
                grid.Reposition();
            }
        }
    }
    /// <summary>
    /// 刷新行会成员界面
    /// </summary>
    public void RefGuild(GuildMemberData _data, Vector3 _position)
    {
        HideBtn();
        this.gameObject.transform.localPosition = _position;
        // otherCampID is not updated here; no handler that RefGuild can show reads it.
        otherPlayerID = _data.memberID;
        otherName = _data.memberName;
        // A leader sees all five rank buttons, then the one matching the target's current rank is
        // hidden. For example, with an ELDER target, elder is hidden, and kick, transfer, vice
        // leader and drop remain.
        if (myInfo.MyPosition == GuildMemPosition.CHAIRMAN)
        {
            if (null != kickGuild)//踢出公会
            {
                kickGuild.SetActive(true);
            }
            if (null != turnGuildLeader)//转让会长
            {
                turnGuildLeader.SetActive(true);
            }
            if (null != viceGuildLeader)//任命副会长
            {
                viceGuildLeader.SetActive(true);
            }
            if (null != elder)//任命长老
            {
                elder.SetActive(true);
            }
            if (null != dropMember)//降级成员
            {
                dropMember.SetActive(true);
            }
            if (_data.memberPosition == GuildMemPosition.VICECHAIRMAN)
            {
                if (null != viceGuildLeader)
                {
                    viceGuildLeader.SetActive(false);
                }
            }
            if (_data.memberPosition == GuildMemPosition.ELDER)
            {
                if (null != elder)
                {
                    elder.SetActive(false);
                }
            }
            if (_data.memberPosition == GuildMemPosition.MEMBER)
            {
                if (null != dropMember)
                {
                    dropMember.SetActive(false);
                }
            }
        }
        // A vice leader never sees transfer or vice leader. For a leader or vice-leader target all
        // three of kick, elder and drop are hidden again. For an elder target only kick and drop
        // remain, and for a member target only kick and elder remain.
        if (myInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
        {
            if (null != kickGuild)//踢出公会
            {
                kickGuild.SetActive(true);
            }
            if (null != elder)//任命长老
            {
                elder.SetActive(true);
            }
            if (null != dropMember)//降级成员
            {
                dropMember.SetActive(true);
            }
            // The leader and vice-leader blocks cannot both run, because MyPosition holds one
            // value. Any other rank gets no guild buttons at all.
            if (_data.memberPosition == GuildMemPosition.CHAIRMAN)
            {
                if (null != kickGuild)
                {
                    kickGuild.SetActive(false);
                }
                if (null != elder)
                {
                    elder.SetActive(false);
                }
                if (null != dropMember)
                {
                    dropMember.SetActive(false);
                }
            }
            if (_data.memberPosition == GuildMemPosition.VICECHAIRMAN)
            {
                if (null != kickGuild)
                {
                    kickGuild.SetActive(false);
                }
                if (null != elder)
                {
                    elder.SetActive(false);
                }
                if (null != dropMember)
                {
                    dropMember.SetActive(false);
                }
            }
            if (_data.memberPosition == GuildMemPosition.ELDER)
            {
                if (null != elder)
                {
                    elder.SetActive(false);
                }
            }
            if (_data.memberPosition == GuildMemPosition.MEMBER)
            {
                if (null != dropMember)
                {
                    dropMember.SetActive(false);
                }
            }
        }
        // Profile, friend, chat and team are shown for every guild member regardless of camp or
        // rank. Guild invite and block stay hidden in this context.
        if (null != checkData)//查看资料
        {
            checkData.SetActive(true);
        }
        if (null != addFriend)//添加好友
        {
            addFriend.SetActive(true);
        }
        if (null != chat)//聊天
        {
            chat.SetActive(true);
        }
        if (null != team)//邀请组队
        {
            team.SetActive(true);
        }
        if (null != grid)
        {
            grid.Reposition();
        }
    }
    /// <summary>
    /// 刷新聊天界面
    /// </summary>
    public void RefChat(UInt64 _playerID, string _name, int _camp, Vector3 _position)
    {
        HideBtn();
        this.gameObject.transform.localPosition = _position;
        otherPlayerID = _playerID;
        otherName = _name;
        otherCampID = _camp;
        // Same camp rule as the ranking menu. Only the chat context also offers the block button,
        // and it offers it for any camp.
        if (myCampId == otherCampID)//同阵营
        {
            if (null != addFriend)//添加好友
            {
                addFriend.SetActive(true);
            }
            if (null != team)//邀请组队
            {
                team.SetActive(true);
            }
            if (null != guildInv)//公会邀请
            {
                bool showInv = false;
                // Same rule as in RefRanking: the invite button depends only on the viewer's
                // JoinOurGuilde flag.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.JoinOurGuilde)
                {
                    showInv = true;
                }
                guildInv.SetActive(showInv);
            }
        }
        if (null != checkData)//查看资料
        {
            checkData.SetActive(true);
        }
        if (null != chat)//聊天
        {
            chat.SetActive(true);
        }
        if (null != addBlackList)//加入黑名单
        {
            addBlackList.SetActive(true);
        }
        if (null != grid)
        {
            grid.Reposition();
        }
    }
    /// <summary>
    /// 隐藏按钮
    /// </summary>
    void HideBtn()
    {
        // Turns off every button so each Ref method starts from an empty list and shows only what
        // its context allows.
        if (null != checkData)//查看资料
        {
            checkData.SetActive(false);
        }
        if (null != addFriend)//添加好友
        {
            addFriend.SetActive(false);
        }
        if (null != chat)//聊天
        {
            chat.SetActive(false);
        }
        if (null != team)//邀请组队
        {
            team.SetActive(false);
        }
        if (null != guildInv)//公会邀请
        {
            guildInv.SetActive(false);
        }
        if (null != kickGuild)//踢出公会
        {
            kickGuild.SetActive(false);
        }
        if (null != turnGuildLeader)//转让会长
        {
            turnGuildLeader.SetActive(false);
        }
        if (null != viceGuildLeader)//任命副会长
        {
            viceGuildLeader.SetActive(false);
        }
        if (null != elder)//任命长老
        {
            // On a GameObject, .gameObject returns the object itself, so this matches the other
            // SetActive calls.
            elder.gameObject.SetActive(false);
        }
        if (null != dropMember)//降级成员
        {
            dropMember.SetActive(false);
        }
        if (null != addBlackList)//加入黑名单
        {
            addBlackList.SetActive(false);
        }
    }

}
