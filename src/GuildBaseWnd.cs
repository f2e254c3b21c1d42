/*
 * Shows the player's own guild in a sub-window: header figures, the sorted member list, notice
 * editing, new-member approval and the donation panels. Awake asks guildMng for the member list
 * and guild details and wires the buttons. HandEvent binds guildMng events so that server replies
 * call Refresh, RefreshMember, RefreshNotice, NewMemberRefresh, SetRedTip and OpenRecord. Every
 * view reads the shared myInfo, which Refresh loads from guildMng.MyGuildInfo, so OnOpen runs
 * Refresh before the other handlers dereference it. Row widgets are pooled in dictionaries keyed
 * by list index and are hidden or reused rather than destroyed. Actions check myInfo.Authority
 * flags and the player's position before sending a request to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class GuildBaseWnd : SubWnd
{

    public UILabel guildName;
    public UILabel chairmanName;
    public UILabel guildLv;
    public UILabel guildRank;
    public UILabel memberNum;
    public UILabel totalRes;
    public UILabel noticeLab;

    public UILabel guildExpLab;
    public UIProgressBar guildExpBar;

    #region 修改公告
    public GameObject noticeObj;
    public UIButton reviseNoticeBtn;
    public UIButton confirmReviseBtn;
    public UIInput guildNotice;
    public UIButton cancelReviseBtn;
    #endregion

    #region 审批新成员
    public UIButton newMemberBtn;
    public GameObject newMemberObj;
    public UIGrid newMemberUIFather;
    /// <summary>
    /// Pooled approval rows, keyed by their index in myInfo.NewMemberList; a row is created the
    /// first time its index is needed and reused on later refreshes.
    /// </summary>
    private Dictionary<int, GuildNewMemberItem> newMemberItems = new Dictionary<int, GuildNewMemberItem>();
    public UIButton closeNewMember;
    public GameObject noApplyLab;

    public GameObject selectBtn;
    public GameObject cancleBtn;

    #endregion
    /// <summary>
    /// Pooled member rows, keyed by sorted position in wholeList; keys are added in order from 0,
    /// so they stay contiguous and can be walked by index.
    /// </summary>
    private Dictionary<int, GuildMemberItem> allItems = new Dictionary<int, GuildMemberItem>();
    public UIGrid uiFather;
    public GameObject chairmanFunc;
    public GameObject viceChairmanFunc;
    public GameObject eldersFunc;
    public GameObject memberFunc;

    public UIButton outGuildBtn;
    public UIButton breakUpBtn;

    public GameObject newMemberTipObj;

    #region 捐献
    public UIButton donateBtn;
    public UIButton checkDonateBtn;
    public GameObject donateObj;
    public UILabel donateTimes;
    /// <summary>
    /// Three donate slots; Awake calls SetData on each one, so every element must be assigned in
    /// the inspector.
    /// </summary>
    public GuildDonateItem[] donateItems = new GuildDonateItem[3];
    public UIButton donateCloseBtn;

    public GameObject donateRecordObj;
    public UILabel donateRecordLab;
    public UIButton closeRecordBtn;
    public GameObject noDonateLab;

    /// <summary>
    /// Base donation count; the total shown adds the VIP row's exGuildDonateTimes, e.g. 3 + 2 = 5.
    /// </summary>
    protected const int DONATETIMES = 3;
    /// <summary>
    /// VIP config row cached by Refresh and reused by ClickDonate to recount the remaining
    /// donations.
    /// </summary>
    protected VIPexpRef vipRef;
    #endregion

    /// <summary>
    /// Guild snapshot loaded in Refresh; every other handler reads it without a null check.
    /// </summary>
    private GuildInfo myInfo;

    /// <summary>
    /// Flat copy of the member dictionary, rebuilt and sorted by RefreshMember.
    /// </summary>
    private List<GuildMemberData> wholeList = new List<GuildMemberData>();

    private void Awake()
    {
        // Sent as soon as the window object wakes; the replies come back through the events bound
        // in HandEvent.
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);//进来请求成员列表
        // MyGuildInfo must already exist here, because its GuildId is read without a check.
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.CHECKDETAILS, (ulong)GameCenter.guildMng.MyGuildInfo.GuildId);//查看公会详情
        if (newMemberBtn != null)
        {
            UIEventListener.Get(newMemberBtn.gameObject).onClick = OpenNewMemberWnd;
        }
        if (closeNewMember != null)
        {
            UIEventListener.Get(closeNewMember.gameObject).onClick = ClickClose;
        }
        if (cancelReviseBtn != null)
        {
            // Cancel on the notice editor shares ClickClose, which hides both the notice editor
            // and the approval panel.
            UIEventListener.Get(cancelReviseBtn.gameObject).onClick = ClickClose;
        }
        if (outGuildBtn != null)
        {
            UIEventListener.Get(outGuildBtn.gameObject).onClick = OutGuild;
        }
        if (breakUpBtn != null)
        {
            // Quit and disband share OutGuild, which picks the confirmation by the player's
            // position.
            UIEventListener.Get(breakUpBtn.gameObject).onClick = OutGuild;
        }
        if (reviseNoticeBtn != null)
        {
            UIEventListener.Get(reviseNoticeBtn.gameObject).onClick = ReviseNotice;
        }
        if (confirmReviseBtn != null)
        {
            UIEventListener.Get(confirmReviseBtn.gameObject).onClick = ConfirmReviseNotice;
        }
        if (donateObj != null)
        {
            // Both donation panels start hidden and are opened only by ClickDonate or OpenRecord.
            donateObj.SetActive(false);
        }
        if (donateRecordObj != null)
        {
            donateRecordObj.SetActive(false);
        }
        if (donateBtn != null)
        {
            UIEventListener.Get(donateBtn.gameObject).onClick = ClickDonate;
        }
        if (checkDonateBtn != null)
        {
            UIEventListener.Get(checkDonateBtn.gameObject).onClick = CheckDonate;
        }
        if (donateCloseBtn != null)
        {
            UIEventListener.Get(donateCloseBtn.gameObject).onClick = ClickCloseDonate;
        }
        if (closeRecordBtn != null)
        {
            UIEventListener.Get(closeRecordBtn.gameObject).onClick = ClickCloseDonate;
        }
        if (selectBtn != null)
        {
            UIEventListener.Get(selectBtn.gameObject).onClick = SelectApproval;
        }
        if (cancleBtn != null)
        {
            UIEventListener.Get(cancleBtn.gameObject).onClick = CancleApproval;
        }
        for (int i = 0; i < donateItems.Length; i++)
        {
            // Slots are numbered from 1, so index 0 gets 1 and index 2 gets 3.
            donateItems[i].SetData(i + 1);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Refresh loads myInfo, which the member, notice and approval handlers rely on.
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // The unbind branch removes exactly the handlers the bind branch adds, so none stays
        // attached after the window unbinds.
        if (_bind)
        {
            GameCenter.guildMng.OnUpdateMemberEvent += RefreshMember;
            GameCenter.guildMng.OnUpdateNoticeEvent += RefreshNotice;
            // The public guild data reply triggers a full redraw, not just a member update.
            GameCenter.guildMng.OnGetPublicEvent += Refresh;
            GameCenter.guildMng.OnGetNewMemberEvent += NewMemberRefresh;

            GameCenter.guildMng.OnTipChangeEvent += SetRedTip;
            GameCenter.guildMng.OnGetDonateRecordEvent += OpenRecord;
        }
        else
        {
            GameCenter.guildMng.OnUpdateMemberEvent -= RefreshMember;
            GameCenter.guildMng.OnUpdateNoticeEvent -= RefreshNotice;
            GameCenter.guildMng.OnGetPublicEvent -= Refresh;
            GameCenter.guildMng.OnGetNewMemberEvent -= NewMemberRefresh;

            GameCenter.guildMng.OnTipChangeEvent -= SetRedTip;
            GameCenter.guildMng.OnGetDonateRecordEvent -= OpenRecord;
        }
    }

    void Refresh()
    {
        SetRedTip();
        // Each full refresh hides the approval panel; NewMemberRefresh shows it again when the
        // applicant list arrives.
        newMemberObj.SetActive(false);
        myInfo = GameCenter.guildMng.MyGuildInfo;
        if (myInfo != null)
        {
            GuildLevelRef myGuildLvRef = ConfigMng.Instance.GetGuildLevelRef(myInfo.GuildLv);
            if (myGuildLvRef != null)
            {
                // "[b]" is NGUI bold markup; e.g. 12 members at a 30-member level shows "12/30".
                memberNum.text = "[b]" + myInfo.MemberNum + "/" + myGuildLvRef.maxPlayers;
                // Levels below the level table's row count show progress toward the next level; at
                // or above it the bar is full and replacement text 6 is shown, e.g. with 10 rows,
                // level 10 takes the else branch.
                if (myInfo.GuildLv < ConfigMng.Instance.GetGetGuildLevelTable().Count)
                {
                    if (guildExpBar != null)
                    {
                        // Float division, so 450 of 1000 gives 0.45 instead of integer 0.
                        guildExpBar.value = (float)myInfo.GuildExp / (float)myGuildLvRef.experience;
                    }
                    guildExpLab.text = "[b]" + myInfo.GuildExp + "/" + myGuildLvRef.experience;
                }
                else
                {
                    if (guildExpBar != null)
                    {
                        guildExpBar.value = 1;
                    }
                    TextReplaceConfigRef textReplaceConfigRef = ConfigMng.Instance.GetTextReplaceConfigRef(6);
                    if (textReplaceConfigRef != null)
                    {
                        guildExpLab.text = "[b]" + textReplaceConfigRef.textReplace;
                    }
                }
            }
            else
            {
                Debug.LogError("公会等级表找不到等级为" + myInfo.GuildLv + "的数据");
            }

            guildName.text = "[b]" + myInfo.GuildName;
            chairmanName.text = "[b]" + myInfo.ChairmanName;
            guildLv.text = "[b]" + myInfo.GuildLv.ToString();
            guildRank.text = "[b]" + myInfo.GuildRank.ToString();
            totalRes.text = "[b]" + myInfo.GuildRes.ToString();
            noticeLab.text = "[b]" + myInfo.Notice;
            vipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel);
            if (vipRef == null)
            {
                Debug.LogError("VIP表找不到vip为" + GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel + "的数据");
            }
            else
            {
                // Remaining is the total minus DonateTime, e.g. total 5 with 2 used shows "3/5"
                // with the green and red color tags.
                int myDonateTimes = vipRef.exGuildDonateTimes + DONATETIMES;
                donateTimes.text = "[b][1fff03]" + (myDonateTimes - myInfo.DonateTime) + "/[ff1f03]" + myDonateTimes + "[-]";
            }


            RefreshMember();

            // GuildState true shows the cancel button, the same layout SelectApproval leaves after
            // sending GUILDAPPLY 1.
            if (myInfo.GuildState)
            {
                if (selectBtn != null)
                {
                    selectBtn.SetActive(false);
                }
                if (cancleBtn != null)
                {
                    cancleBtn.SetActive(true);
                }

            }
            else
            {
                if (selectBtn != null)
                {
                    selectBtn.SetActive(true);
                }
                if (cancleBtn != null)
                {
                    cancleBtn.SetActive(false);
                }
            }
        }
    }
    void RefreshMember()
    {
        // If the dictionary is empty the method returns here, leaving existing rows and the quit
        // and disband buttons as they were.
        wholeList.Clear();
        if (myInfo.GuildMemberDic.Count == 0)
        {
            return;
        }
        foreach (var item in myInfo.GuildMemberDic.Keys)
        {
            // Entries are collected and ordered by GuildMemberCompare: online first, then by
            // position.
            GuildMemberData data = myInfo.GuildMemberDic[item] as GuildMemberData;
            wholeList.Add(data);
            wholeList.Sort(GuildMemberCompare.Instance);
        }

        // All pooled rows are hidden first, then only the first wholeList.Count are shown again,
        // e.g. with 8 rows pooled and 5 members, rows 5 to 7 stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < wholeList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                GuildMemberItem infoItem = GuildMemberItem.CreateNew(uiFather.transform);
                // New rows are parented to the grid and get ClickMmember as their click callback.
                infoItem.SetDate(wholeList[i], ClickMmember);
                allItems[i] = infoItem;
            }
            else
            {
                allItems[i].SetDate(wholeList[i], ClickMmember);
            }
            allItems[i].gameObject.SetActive(true);
        }

        if (uiFather != null)
        {
            // Reposition lays out only the rows left active above.
            uiFather.Reposition();
        }
        // The chairman sees the disband button; every other position sees the quit button.
        outGuildBtn.gameObject.SetActive(myInfo.MyPosition != GuildMemPosition.CHAIRMAN);
        breakUpBtn.gameObject.SetActive(myInfo.MyPosition == GuildMemPosition.CHAIRMAN);
    }

    void RefreshNotice()
    {
        noticeLab.text = "[b]" + myInfo.Notice;
    }

    void NewMemberRefresh()
    {
        // Same pooling as the member list: hide all, then refill by index.
        for (int i = 0; i < newMemberItems.Count; i++)
        {
            if (newMemberItems[i] != null)
            {
                newMemberItems[i].gameObject.SetActive(false);
            }
        }
        if (myInfo.NewMemberList != null)
        {
            // The empty-list label shows only when the list exists and has no entries.
            noApplyLab.SetActive(myInfo.NewMemberList.Count == 0);
            for (int i = 0; i < myInfo.NewMemberList.Count; i++)
            {
                if (!newMemberItems.ContainsKey(i))
                {
                    GuildNewMemberItem latestApplyItem = GuildNewMemberItem.CreateNew(newMemberUIFather.transform);
                    latestApplyItem.SetData(myInfo.NewMemberList[i], HandleNewMember);
                    newMemberItems[i] = latestApplyItem;
                }
                else
                {
                    newMemberItems[i].SetData(myInfo.NewMemberList[i], HandleNewMember);
                }
                newMemberItems[i].gameObject.SetActive(true);
            }
        }

        if (newMemberUIFather != null)
        {
            newMemberUIFather.Reposition();
        }
        // The panel opens after the rows are filled, even when there are no applicants.
        newMemberObj.SetActive(true);
    }

    /// <summary>
    /// Callback for approval rows once an applicant has been handled: it drops the matching entries
    /// locally, clears the tip when none remain and redraws the panel.
    /// </summary>
    void HandleNewMember(ulong _memberID)
    {
        for (int i = 0; i < myInfo.NewMemberList.Count; i++)
        {
            if (myInfo.NewMemberList[i].memberID == _memberID)
            {
                myInfo.NewMemberList.Remove(myInfo.NewMemberList[i]);
            }
        }
        if (myInfo.NewMemberList.Count == 0)
        {
            // NewMemberTip is cleared before SetRedTip so the red dot is hidden at once.
            GameCenter.guildMng.NewMemberTip = false;
            SetRedTip();
        }
        NewMemberRefresh();
    }

    void SetRedTip()
    {
        // The red dot mirrors guildMng.NewMemberTip.
        newMemberTipObj.SetActive(GameCenter.guildMng.NewMemberTip);
    }

    #region 审批成员模块

    void ClickClose(GameObject go)
    {
        SetObjFalse();
    }

    void OpenNewMemberWnd(GameObject go)
    {
        // Both the approval authority flag and a position other than MEMBER are required;
        // otherwise message 69 is shown and no request is sent.
        if (myInfo.Authority.approval == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        if (myInfo.MyPosition == GuildMemPosition.MEMBER)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        // The reply raises OnGetNewMemberEvent, whose handler NewMemberRefresh opens the panel.
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
    }

    void OutGuild(GameObject go)
    {
        // The chairman and other members get different confirmation messages (93 and 92); both
        // send OUTGUILD with 0 inside the callback passed to AddClientMsg.
        if (myInfo.MyPosition == GuildMemPosition.CHAIRMAN)
        {
            GameCenter.messageMng.AddClientMsg(93, a =>
            {
                GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, 0);
            });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(92, a =>
            {
                GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, 0);
            });
        }

    }
    void ReviseNotice(GameObject go)
    {
        if (myInfo.Authority.notice == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        else
        {
            noticeObj.SetActive(true);
            // The editor is prefilled with the current notice text.
            guildNotice.value = myInfo.Notice;
        }
    }

    void ConfirmReviseNotice(GameObject go)
    {
        int byteLength;
        // The limit is counted in Encoding.Default bytes, not characters, so multi-byte characters
        // count more than once; above 200 bytes message 94 is shown and the editor stays open.
        byteLength = Encoding.Default.GetByteCount(guildNotice.value);
        if (byteLength > 200)
        {
            GameCenter.messageMng.AddClientMsg(94);
        }
        else
        {
            // Any non-null result from checkBadWord blocks sending and shows message 268.
            if (BadWordChecker.checkBadWord(guildNotice.value) != null)
            {
                GameCenter.messageMng.AddClientMsg(268);
                return;
            }
            GameCenter.guildMng.C2S_StringAsk(GuildAction.REVISENOTICE, guildNotice.value);
            // The editor closes right after sending; the label changes only when
            // OnUpdateNoticeEvent calls RefreshNotice.
            noticeObj.SetActive(false);
        }
    }

    void SelectApproval(GameObject _obj)
    {
        if (myInfo.Authority.approval == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        if (myInfo.MyPosition == GuildMemPosition.MEMBER)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        // The buttons are swapped locally before the server answers.
        if (selectBtn != null)
        {
            selectBtn.SetActive(false);
        }
        if (cancleBtn != null)
        {
            cancleBtn.SetActive(true);
        }
        // Both buttons are locked for two seconds after the request.
        ForbidContinueClick();
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.GUILDAPPLY, 1);
    }

    void CancleApproval(GameObject _obj)
    {
        if (myInfo.Authority.approval == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        if (myInfo.MyPosition == GuildMemPosition.MEMBER)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        if (selectBtn != null)
        {
            selectBtn.SetActive(true);
        }
        if (cancleBtn != null)
        {
            cancleBtn.SetActive(false);
        }
        ForbidContinueClick();
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.GUILDAPPLY, 0);
    }

    //选择公会审批后（包括按钮切换）两秒内禁止用户再点击按钮
    void ForbidContinueClick()
    {
        // Disabling the BoxCollider stops NGUI from delivering clicks; the button stays visible.
        BoxCollider box1 = selectBtn.GetComponent<BoxCollider>();
        if (box1 != null)
        {
            box1.enabled = false;
        }

        BoxCollider box2 = cancleBtn.GetComponent<BoxCollider>();
        if (box2 != null)
        {
            box2.enabled = false;
        }

        // Invoke looks up the method by the string "delay", so renaming that method would stop the
        // colliders from being re-enabled.
        Invoke("delay", 2.0f);
    }

    /// <summary>
    /// Called only through Invoke; turns both colliders back on.
    /// </summary>
    void delay()
    {
        BoxCollider box1 = selectBtn.GetComponent<BoxCollider>();
        if (box1 != null)
        {
            box1.enabled = true;
        }

        BoxCollider box2 = cancleBtn.GetComponent<BoxCollider>();
        if (box2 != null)
        {
            box2.enabled = true;
        }
    }

    void ClickMmember(GuildMemberData _data)
    {
        // Clicking the player's own row does nothing.
        if (_data.memberID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID) return;

        CheckMenuWnd.OpenMenuByGuildWnd(_data, new Vector3(-177.82f, 0f, 0f));
    }

    void SetFuncFalse()
    {
        chairmanFunc.SetActive(false);
        viceChairmanFunc.SetActive(false);
        eldersFunc.SetActive(false);
        memberFunc.SetActive(false);
    }
    /// <summary>
    /// Shared close path for the notice editor and the approval panel; each is null-checked.
    /// </summary>
    void SetObjFalse()
    {
        if (noticeObj != null)
        {
            noticeObj.SetActive(false);
        }
        if (newMemberObj != null)
        {
            newMemberObj.SetActive(false);
        }
    }

    #endregion

    /// <summary>
    /// Comparer exposed as a lazily created singleton, reused by every sort.
    /// </summary>
    public class GuildMemberCompare : IComparer<GuildMemberData>
    { //公会成员排序类，在线成员在前，离线成员在后，再按职位排序
        static private GuildMemberCompare instance;
        static public GuildMemberCompare Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuildMemberCompare();
                }
                return instance;
            }
        }
        public int Compare(GuildMemberData _x, GuildMemberData _y)
        {
            if (_x != null && _y != null)
            {
                // y is compared to x so that online sorts first, e.g. an online x against an
                // offline y gives false.CompareTo(true) = -1, placing x first.
                int comp = _y.isOnline.CompareTo(_x.isOnline);
                if (comp != 0) return comp;

                // Positions sort by ascending enum value; ties return 0, and List.Sort is
                // unstable, so equal members may change order between refreshes.
                comp = _x.memberPosition.CompareTo(_y.memberPosition);
                if (comp != 0) return comp;

                return 0;
            }
            else
            {
                // A null entry is logged and treated as equal.
                Debug.LogError("比较数据为空，比较失败");
                return 0;
            }
        }
    }

    #region 捐献

    /// <summary>
    /// 捐献记录
    /// </summary>
    void OpenRecord()
    {
        // Runs when the record reply arrives through OnGetDonateRecordEvent, so the panel opens
        // only after data exists.
        donateRecordObj.SetActive(true);
        StringBuilder tempStr = new StringBuilder();
        for (int i = 0; i < myInfo.DonateRecordList.Count; i++)
        {
            GuildBuildingData data = myInfo.DonateRecordList[i];
            ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(504);
            // Template from para 504: #0# is the record time, #1# a line break, #2# the member
            // name and #3# the amount.
            string donateStr = paraRef.des.Replace("#0#", data.recordTime).Replace("#1#", "\n").Replace("#2#", data.memberName).Replace("#3#", data.num.ToString());
            tempStr.Append(donateStr);
            tempStr.Append("\n");
        }
        donateRecordLab.text = "[b]" + tempStr;
        // The no-records label shows only when no line was appended.
        noDonateLab.SetActive(tempStr.Length == 0);
    }

    void ClickDonate(GameObject go)
    {
        // The donate flag must be non-zero; otherwise the panel opens and the remaining count is
        // recomputed from the vipRef cached by Refresh.
        if (myInfo.Authority.donate == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }
        else
        {
            donateObj.SetActive(true);
            int myDonateTimes = vipRef.exGuildDonateTimes + DONATETIMES;
            donateTimes.text = "[b][1fff03]" + (myDonateTimes - myInfo.DonateTime) + "/[ff1f03]" + myDonateTimes + "[-]";
        }
    }

    void CheckDonate(GameObject go)
    {
        // Only sends the request; the panel opens later in OpenRecord.
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.DONATERECORD);
    }

    //关闭捐献界面和捐献记录
    void ClickCloseDonate(GameObject go)
    {
        // One handler closes both the donate panel and the record panel.
        if (donateObj != null)
        {
            donateObj.SetActive(false);
        }
        if (donateRecordObj != null)
        {
            donateRecordObj.SetActive(false);
        }
    }

    #endregion

}
