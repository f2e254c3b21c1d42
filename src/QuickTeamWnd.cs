/*
 * Runs the quick-team window: when bound it builds two pooled row lists, nearby teams from the
 * team manager and nearby other players from the scene manager, and it subscribes to team events
 * so the team list rebuilds when it changes. Clicking a team row fills a third pooled list with
 * that team's members and shows the join button. Clicking a player row fills a detail panel and
 * shows either the invite button or a different-camp notice. The file also holds the player row, a
 * team-advert dialog whose confirm button is locked by a per-second countdown, and a
 * press-and-hold number stepper that feeds that dialog.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Row widgets are pooled: each list only grows, and rows beyond the current data are deactivated
/// rather than destroyed, so a row's click handler is attached once, when the row is first created.
/// </summary>
public class QuickTeamWnd : GUIBase
{
    public UIToggle nearTeamTog;
    public UIToggle nearPlayerTog;

    public GameObject teamObj;
    public GameObject playerObj;

    public UIGrid teamParent;
    /// <summary>
    /// Template row that is cloned under teamParent whenever teamList is shorter than the number of
    /// teams to show.
    /// </summary>
    public QuickTeamSingle teamsingle;
    List<QuickTeamSingle> teamList = new List<QuickTeamSingle>();
    public UIGrid teamPlayerParent;
    public QuickTeamPlayer teamPlayersingle;
    List<QuickTeamPlayer> teamPlayerList = new List<QuickTeamPlayer>();
    public UIGrid playerParent;
    public QuickToPlayer playersingle;
    List<QuickToPlayer> playList = new List<QuickToPlayer>();

    public UITexture playerShow;
    public UILabel playerOccupation;
    public UILabel playerLv;
    public UILabel playerName;
    public UILabel playerFight;

    public UIButton applyJoinTeamBtn;
    public UIButton inviteTeamBtn;

    public GameObject playerInviteObj;
    public GameObject campDiffObj;

    public UIButton closeBtn;

    /// <summary>
    /// Data of the last clicked team row; JoinTeam sends its leaderID. It stays null until a team
    /// row is clicked.
    /// </summary>
    NearTeamInfo curTeamInfo;
    /// <summary>
    /// Last clicked nearby player, set only by OnClickPlayer; InviteTeam reads its
    /// ServerInstanceID.
    /// </summary>
    OtherPlayerInfo curPlayerInfo;
    protected bool isOpenByOther;

    /// <summary>
    /// Both tab toggles share ShowTeam, which reads the toggle values to pick the visible panel.
    /// </summary>
    void Start()
    {
        if (nearTeamTog != null)
        {
            UIEventListener.Get(nearTeamTog.gameObject).onClick += ShowTeam;
        }
        if (nearPlayerTog != null)
        {
            UIEventListener.Get(nearPlayerTog.gameObject).onClick += ShowTeam;
        }
        if (applyJoinTeamBtn != null)
        {
            UIEventListener.Get(applyJoinTeamBtn.gameObject).onClick += JoinTeam;
        }
        if (inviteTeamBtn != null)
        {
            UIEventListener.Get(inviteTeamBtn.gameObject).onClick += InviteTeam;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick += OnClickClose;
        }

        mutualExclusion = true;
        needCloaseMainCamera = true;
        Layer = GUIZLayer.NORMALWINDOW;
    }

    void OnEnable()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// _bind true means the window is opening: both lists are built once right away, and after that
    /// only the team list is kept current through onUpdateNearTeam. Each += has a matching -= in
    /// the unbind branch, so reopening does not stack handlers.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            RefreshNearTeam();
            RefreshNearPlayer();
            GameCenter.teamMng.onUpdateNearTeam += RefreshNearTeam;

            GameCenter.teamMng.onTeammateUpdateEvent += OnUpdateTeam;
            GameCenter.teamMng.OpenTheQuickTeamEvent += SelectNearPlayerTog;

            // When another window opened this one, OpenTheQuickTeamEvent selects the player tab
            // instead, so the team tab is forced only in the ordinary case.
            if (!GameCenter.teamMng.isOpenByOtherWnd)
            {
                SelectShowTeam(true);
            }
        }
        else
        {
            // Clearing the flag on close makes the next ordinary open start on the team tab.
            GameCenter.teamMng.SetIsOpenByOtherWnd(false);
            GameCenter.teamMng.onUpdateNearTeam -= RefreshNearTeam;

            GameCenter.teamMng.onTeammateUpdateEvent -= OnUpdateTeam;
            GameCenter.teamMng.OpenTheQuickTeamEvent -= SelectNearPlayerTog;
        }
    }

    void RefreshNearTeam()
    {
        // The join button and member panel are hidden because the previous selection may no longer
        // be in the list.
        applyJoinTeamBtn.gameObject.SetActive(false);
        teamPlayerParent.gameObject.SetActive(false);
        FDictionary nearTeam = GameCenter.teamMng.NearTeam;
        //禁用列表
        for (int i = 0; i < teamList.Count; i++)
        {
            // Every pooled row is reset, unused ones included, so rows and checked states from the
            // last build don't carry over.
            teamList[i].gameObject.SetActive(false);
            //重置勾选
            UIToggle tog = teamList[i].GetComponent<UIToggle>();
            if (tog != null)
            {
                tog.value = false;
            }
        }
        // index counts only the rows shown, so skipping the player's own team leaves no gap: with
        // teams A (own), B and C, rows 0 and 1 show B and C.
        int index = 0;
        //刷新显示
        foreach (NearTeamInfo info in nearTeam.Values)
        {
            //不把自己的队伍显示在可组队列表中
            if (info.teamID == GameCenter.teamMng.TeamId)
            {
                continue;
            }
            //列表不够，补充到足够长度
            if (teamList.Count < index + 1)
            {
                GameObject go = GameObject.Instantiate(teamsingle.gameObject) as GameObject;
                QuickTeamSingle sTeam = go.GetComponent<QuickTeamSingle>();
                go.transform.parent = teamParent.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                teamList.Add(sTeam);

                // The handler is attached only when the row is created, so a reused row keeps a
                // single subscription.
                UIEventListener.Get(teamList[index].gameObject).onClick += OnClickTeam;
            }
            teamList[index].gameObject.SetActive(true);
            teamList[index].SetInfo(info);
            index++;
        }
        //排版
        teamParent.Reposition();
    }

    /// <summary>
    /// Makes the clicked team the join target and lists its members in the member panel.
    /// </summary>
    void OnClickTeam(GameObject _obj)
    {
        QuickTeamSingle team = _obj.GetComponent<QuickTeamSingle>();
        // Clicks on objects without a team row component are ignored.
        if (team == null)
        {
            return;
        }
        applyJoinTeamBtn.gameObject.SetActive(true);
        teamPlayerParent.gameObject.SetActive(true);
        curTeamInfo = team.GetInfo();
        //禁用列表
        for (int i = 0; i < teamPlayerList.Count; i++)
        {
            teamPlayerList[i].gameObject.SetActive(false);
        }

        // Member rows are pooled like team rows but get no click handler; rows past memList.Count
        // stay hidden by the reset loop above.
        List<SingleMember> memList = curTeamInfo.memberList;
        for (int i = 0; i < memList.Count; i++)
        {
            if (teamPlayerList.Count < i + 1)
            {
                GameObject go = GameObject.Instantiate(teamPlayersingle.gameObject) as GameObject;
                QuickTeamPlayer sTeam = go.GetComponent<QuickTeamPlayer>();
                go.transform.parent = teamPlayerParent.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                teamPlayerList.Add(sTeam);
            }
            teamPlayerList[i].gameObject.SetActive(true);
            teamPlayerList[i].SetInfo(memList[i]);
        }

        //排版
        teamPlayerParent.Reposition();
    }

    /// <summary>
    /// Returns true at the first teammate whose uid equals _useID; _name is only written to the
    /// log. The int id is cast to uint before comparing.
    /// </summary>
    protected bool JugeHasTheTeamMerber(int _useID, string _name)
    {
        bool result = false;
        foreach (TeamMenberInfo mInfo in GameCenter.teamMng.TeammatesDic.Values)
        {
            Debug.Log(_useID + ":" + mInfo.baseInfo.uid + ":" + _name + ":" + mInfo.baseInfo.name);
            if (mInfo.baseInfo.uid == (uint)_useID)
            {
                return true;
            }
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the nearby-player rows from the scene's other-player dictionary, after hiding the
    /// detail panel and the camp notice.
    /// </summary>
    void RefreshNearPlayer()
    {
        playerInviteObj.gameObject.SetActive(false);
        campDiffObj.gameObject.SetActive(false);

        //禁用列表
        for (int i = 0; i < playList.Count; i++)
        {
            playList[i].gameObject.SetActive(false);
            //重置勾选
            UIToggle tog = playList[i].GetComponent<UIToggle>();
            if (tog != null)
            {
                tog.value = false;
            }
        }

        //附近玩家
        FDictionary playOPCDic = GameCenter.sceneMng.OPCInfoDictionary;
        int index = 0;
        foreach (OtherPlayerInfo info in playOPCDic.Values)
        {
            //不把自己队伍的成员放入邀请列表中
            int myId = GameCenter.teamMng.TeamId;
            // A TeamId of 0 means no team; without the myId check, every player whose TeamID is 0
            // would be filtered out while the player has no team.
            if (myId != 0 && info.TeamID == myId)
            {
                continue;
            }
            //列表不够，补充到足够长度
            if (playList.Count < index + 1)
            {
                GameObject go = GameObject.Instantiate(playersingle.gameObject) as GameObject;
                QuickToPlayer sPlayer = go.GetComponent<QuickToPlayer>();
                go.transform.parent = playerParent.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                playList.Add(sPlayer);

                UIEventListener.Get(playList[index].gameObject).onClick += OnClickPlayer;
            }
            playList[index].gameObject.SetActive(true);
            playList[index].SetInfo(info);
            index++;
        }
        //排版
        playerParent.Reposition();
    }

    /// <summary>
    /// Fills the detail panel for the clicked player and decides whether the invite button or the
    /// camp notice is shown.
    /// </summary>
    void OnClickPlayer(GameObject _obj)
    {
        QuickToPlayer player = _obj.GetComponent<QuickToPlayer>();
        if (player == null)
        {
            return;
        }
        // Keeps the previous selection's id so the model preview is rebuilt only when a different
        // player is clicked; it is 0 when nothing was selected.
        ulong oldUid = 0;
        if (curPlayerInfo != null)
        {
            oldUid = curPlayerInfo.ServerInstanceID;
        }
        curPlayerInfo = player.GetInfo();
        playerInviteObj.gameObject.SetActive(true);
        // In a team, only the leader sees either control, so a non-leader sees neither. Outside a
        // team, exactly one of the two is shown, depending on whether the camps match.
        if (GameCenter.teamMng.isInTeam)
        {
            inviteTeamBtn.gameObject.SetActive(GameCenter.teamMng.isLeader && GameCenter.mainPlayerMng.MainPlayerInfo.Camp == curPlayerInfo.Camp);
            campDiffObj.gameObject.SetActive(GameCenter.teamMng.isLeader && GameCenter.mainPlayerMng.MainPlayerInfo.Camp != curPlayerInfo.Camp);
        }
        else
        {
            inviteTeamBtn.gameObject.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.Camp == curPlayerInfo.Camp);
            campDiffObj.gameObject.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.Camp != curPlayerInfo.Camp);
        }
        if (playerOccupation != null)
        {
            playerOccupation.text = ConfigMng.Instance.GetPlayerConfig(curPlayerInfo.Prof).name;
        }
        if (playerLv != null)
        {
            playerLv.text = curPlayerInfo.Level.ToString();
        }
        if (playerName != null)
        {
            playerName.text = curPlayerInfo.Name;
        }
        if (playerFight != null)
        {
            playerFight.text = curPlayerInfo.FightValue.ToString();
        }
        //预览模型
        if (curPlayerInfo != null
           && playerShow != null
           && oldUid != curPlayerInfo.ServerInstanceID)
        {
            // Clicking the same player again skips this call and keeps the current preview.
            GameCenter.previewManager.TryPreviewSinglePlayer(curPlayerInfo, playerShow, null, ActorAnimFSM.EventType.Idle);
        }
    }

    /// <summary>
    /// Both tab toggles call this. nearTeamTog is checked first, and if neither toggle is on, the
    /// panels are left as they are.
    /// </summary>
    void ShowTeam(GameObject obj)
    {
        if (nearTeamTog.value)
        {
            teamObj.SetActive(true);
            playerObj.SetActive(false);
        }
        else if (nearPlayerTog.value)
        {
            teamObj.SetActive(false);
            playerObj.SetActive(true);
        }
    }
    /// <summary>
    /// Sets the toggle and the panels together, because setting a toggle value from code is not a
    /// click and does not reach ShowTeam.
    /// </summary>
    void SelectShowTeam(bool _isShow)
    {
        if (_isShow)
        {
            nearTeamTog.value = true;
            teamObj.SetActive(true);
            playerObj.SetActive(false);
        }
        else
        {
            nearPlayerTog.value = true;
            teamObj.SetActive(false);
            playerObj.SetActive(true);
        }
    }

    void OnUpdateTeam()
    {
        // Closes all UI once the player becomes a team member who is not leader; such a player is
        // refused by JoinTeam and never gets the invite button.
        if (GameCenter.teamMng.isInTeam == true && GameCenter.teamMng.isLeader == false)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        }
    }
    void JoinTeam(GameObject obj)
    {
        // Any team membership blocks joining with client message 24. The join request is sent only
        // when the player is in no team and a team row was chosen, and it carries that team's
        // leaderID.
        if (GameCenter.teamMng.isInTeam == true && GameCenter.teamMng.isLeader == false)
        {
            GameCenter.messageMng.AddClientMsg(24);
            return;
        }

        if (curTeamInfo != null)
        {
            if (GameCenter.teamMng.isInTeam)
            {
                GameCenter.messageMng.AddClientMsg(24);
                return;
            }
            else
            {
                GameCenter.teamMng.C2S_TeamJoin(curTeamInfo.leaderID);
                return;
            }
        }
    }

    void InviteTeam(GameObject obj)
    {
        // Depends on OnClickPlayer having set curPlayerInfo.
        GameCenter.teamMng.C2S_TeamInvite(curPlayerInfo.ServerInstanceID);
    }

    void OnClickClose(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
    }

    /// <summary>
    /// Handler for OpenTheQuickTeamEvent; it marks the window as opened by another and switches to
    /// the player tab.
    /// </summary>
    void SelectNearPlayerTog()
    {
        isOpenByOther = true;
        SelectShowTeam(false);
    }
}

/// <summary>
/// One nearby-player row: SetInfo stores the info for GetInfo and fills the labels.
/// </summary>
public class QuickToPlayer : MonoBehaviour
{
    public UILabel occupation;
    public UILabel playerName;
    public UILabel level;
    public UILabel fight;

    OtherPlayerInfo curInfo;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetInfo(OtherPlayerInfo info)
    {
        // A null info leaves the stored data and labels unchanged, so GetInfo still returns the
        // earlier player.
        if (info == null)
        {
            return;
        }
        curInfo = info;
        //按阵营区分文字颜色
        string color = info.Camp == 2 ? "[95d8e8]" : "[f2c875]";
        if (occupation != null)
        {
            occupation.text = color + ConfigMng.Instance.GetPlayerConfig(info.Prof).name;
        }
        if (playerName != null)
        {
            playerName.text = color + info.Name;
        }
        if (level != null)
        {
            level.text = color + info.Level;
        }
        if (fight != null)
        {
            fight.text = info.FightValue.ToString();
        }
    }

    public OtherPlayerInfo GetInfo()
    { 
        return curInfo;
    }
}

/// <summary>
/// Team-advert dialog. SetColdTime treats chatMng.curTeamColdTime as an end time in Time.time
/// seconds, so the remaining cooldown is worked out again on each enable; the coroutine counts down
/// only a local copy.
/// </summary>
public class ReleaseTeam : GUIBase
{
    public ReleaseTeamSelectUI[] releaseTeamSelectUI;
    public UIButton cancel;
    public UIButton confirm;
    public UILabel teamName;
    public UILabel timeLable;

    /// <summary>
    /// Label text as it stood on waking, kept so the countdown suffix can be appended and later
    /// removed.
    /// </summary>
    protected string timeLableContent;
    protected int coldTime;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        timeLableContent = timeLable.text;
        UIEventListener.Get(cancel.gameObject).onClick = Cancel;
        UIEventListener.Get(confirm.gameObject).onClick = Confirm;
    }

    void OnEnable()
    {
        SetColdTime();
    }

    /// <summary>
    /// Stops the countdown chain by name; the next OnEnable recomputes the remaining time from
    /// chatMng.
    /// </summary>
    void OnDisable()
    {
        base.StopCoroutine("ChatColdTime");
        timeLable.text = timeLableContent;
    }

    void Refresh()
    {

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

    public void SelectTeamType(UIPopupList _uiPopupList)
    {

    }

    protected void Cancel(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.RELEASETEAM);
    }

    /// <summary>
    /// Reads one count from each non-null selector, in array order. The first three become the
    /// advert's parameters and are sent both to the chat manager and to the team manager.
    /// </summary>
    protected void Confirm(GameObject _obj)
    {
        List<string> playCountLimitList = new List<string>();
        for (int i = 0; i < releaseTeamSelectUI.Length; i++)
        {
            if (releaseTeamSelectUI[i] != null)
            {
                playCountLimitList.Add(releaseTeamSelectUI[i].CurCountNum.ToString());
            }
        }
        // With fewer than three selectors the request can't be built, so only an error is logged.
        if (playCountLimitList.Count > 2)
        {
            GameCenter.chatMng.C2S_SendTeamMng(teamName != null ? teamName.text : string.Empty, playCountLimitList[0], playCountLimitList[1], playCountLimitList[2]);
            GameCenter.teamMng.C2S_AskReleaseTeam(Convert.ToInt32(playCountLimitList[0]), Convert.ToInt32(playCountLimitList[1]), Convert.ToInt32(playCountLimitList[2]));
            // The shared cooldown is set before SetColdTime so the new value is read at once; the
            // dialog is then released.
            GameCenter.chatMng.SetCurTeamColdTime(1);
            SetColdTime();
            Cancel(cancel.gameObject);
        }
        else
        {
            Debug.LogError("错误的列表长度：" + playCountLimitList.Count);
        }
    }

    protected void SetColdTime()
    {
        // Example: an end time of 130 at Time.time 100.7 gives 130 - 100 = 30, because the cast
        // truncates. At zero or below confirm is enabled again.
        coldTime = GameCenter.chatMng.curTeamColdTime - (int)Time.time;
        if (coldTime > 0)
        {
            confirm.isEnabled = false;
            timeLable.text = timeLableContent + "(" + coldTime + ")";
            base.StartCoroutine("ChatColdTime");
        }
        else
        {
            confirm.isEnabled = true;
        }
    }

    /// <summary>
    /// Ticks once per second by restarting itself by name after each wait, so StopCoroutine with
    /// the same name ends the chain. At 0 it restores the label, re-enables confirm and resets the
    /// shared cooldown to 0.
    /// </summary>
    IEnumerator ChatColdTime()
    {
        yield return new WaitForSeconds(1);
        coldTime--;
        if (coldTime > 0)
        {
            timeLable.text = timeLableContent + "(" + coldTime + ")";
            base.StartCoroutine("ChatColdTime");
        }
        else
        {
            timeLable.text = timeLableContent;
            confirm.isEnabled = true;
            GameCenter.chatMng.SetCurTeamColdTime(0);
            base.StopCoroutine("ChatColdTime");
        }
    }
}

/// <summary>
/// Number stepper: a press on minus or plus steps once at once, and while the button is held Update
/// repeats the step every tickTime seconds. Holding one button disables the other.
/// </summary>
public class ReleaseTeamSelectUI : MonoBehaviour
{
    public UIButton minus;
    public UIButton plus;
    public UIInput countNum;

    public int addGrade;
    public int maxValue;
    public int minValue;
    public int initValue;

    protected long curCountNum;
    protected bool minusIsPress;
    protected bool plusIsPress;
    protected float lastTickTime;
    protected float tickTime = 0.2f;

    public long CurCountNum
    {
        get
        {
            return curCountNum;
        }
        protected set
        {
            curCountNum = value;
        }
    }

    void Awake()
    {
        UIEventListener.Get(minus.gameObject).onPress = Minus;
        UIEventListener.Get(plus.gameObject).onPress = Plus;
    }

    /// <summary>
    /// Uses one 0.2 s clock for both buttons, so the first repeat after a press can come in under
    /// 0.2 s.
    /// </summary>
    void Update()
    {
        if ((Time.time - lastTickTime) >= tickTime)
        {
            lastTickTime = Time.time;
            ContinueMinus();
            ContinuePlus();
        }
    }

    void OnEnable()
    {
        // Each enable resets the input to initValue and then reads it back; an empty field gives
        // 0. Convert.ToInt64 throws on text that is not a number.
        InitCountNum();
        if (!string.IsNullOrEmpty(countNum.value))
        {
            CurCountNum = Convert.ToInt64(countNum.value);
        }
        else
        {
            CurCountNum = 0;
        }
    }

    /// <summary>
    /// Syncs the value from typed input. Empty input keeps the previous value, and the typed value
    /// is not checked against minValue or maxValue.
    /// </summary>
    public void SetCurCountNumAlongInput()
    {
        if (!string.IsNullOrEmpty(countNum.value))
        {
            CurCountNum = Convert.ToInt64(countNum.value);
        }
    }

    void OnDisable()
    {

    }

    protected void Minus(GameObject _obj, bool _isPress)
    {
        minusIsPress = _isPress;
        plus.isEnabled = !_isPress;
        ContinueMinus();
        
    }

    protected void ContinueMinus()
    {
        if (minusIsPress)
        {
            // A step that would leave the range is skipped, not clamped: with minValue 1, addGrade
            // 2 and value 2, minus does nothing.
            if (CurCountNum - addGrade < minValue)
            {
                return;
            }
            CurCountNum = CurCountNum - addGrade;
            countNum.value = CurCountNum.ToString();
        }
    }

    protected void Plus(GameObject _obj, bool _isPress)
    {
        plusIsPress = _isPress;
        minus.isEnabled = !_isPress;
        ContinuePlus();
    }

    protected void ContinuePlus()
    {
        if (plusIsPress)
        {
            // As with minus: with maxValue 10, addGrade 3 and value 9, plus does nothing.
            if (CurCountNum + addGrade > maxValue)
            {
                return;
            }
            CurCountNum = CurCountNum + addGrade;
            countNum.value = CurCountNum.ToString();
        }
    }

    protected void InitCountNum()
    {
        countNum.value = initValue.ToString();
    }
}
