/*
 * Drives a three-tab window for friends, enemies and the blacklist, each drawn as a grid of
 * reusable row items filled from lists held by GameCenter.myFriendMng. Awake asks the server for
 * friend and enemy data. HandEvent subscribes the refresh methods to manager and team events, so
 * replies and teammate changes redraw the tabs, and OnOpen wires the buttons and draws the friend
 * tab. The toggles set curRelationType, which decides how add and delete requests are built.
 * Clicking a row stores that entry in a per-tab field and in myDeleteData, and the team, chat and
 * delete buttons then act on those fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MyFriendsWnd:GUIBase
{
    /// <summary>
    /// Assigned only in OnCheckChange; until a toggle is clicked it holds the enum's default value,
    /// which AddFriend and DeleteResult branch on.
    /// </summary>
    protected MyRelationType curRelationType;           
    /// <summary>
    /// Refers to the manager's own list, set in RefreshMyFriend (which OnOpen calls). AddFriend
    /// reads it in both the friend and enemy cases.
    /// </summary>
    protected List<MyFriendsInfo> myFriendsList;

    #region "I/O Difinition"
    /// <summary>
    /// 最外层关闭按钮
    /// </summary>
    public GameObject closeBtn;

    /// <summary>
    /// 今日点赞剩余次数
    /// </summary>
    public UILabel praiseRemainderNum;

    /// <summary>
    /// 自己点赞获得或被点赞数
    /// </summary>
    public UILabel myselfPraiseNum;

    public GameObject friendObj;
    public GameObject enemyObj;
    public GameObject blackyObj;
    public UIGrid friendgrid;
    public UIGrid enemygrid;
    public UIGrid blackgrid;

    public UIToggle friendToggle;
    public UIToggle enemyToggle;
    public UIToggle blackToggle;
    public UIInput addInput;
    public UIButton addBtn;
    public UIButton fastAddBtn;
    public UIButton historyBtn;
    public UIButton teamBtn;
    public UISpriteEx teamBack;
    public UIButton chatBtn;
    public UISpriteEx chatBack;
    public UIButton transportBtn;
    public UISpriteEx transportBack;
    public UIButton delBtn;
    #endregion
    /// <summary>
    /// Friend row last clicked, set by RefMyFriend; the team and chat buttons act on it.
    /// </summary>
    protected MyFriendsInfo myFriendsData = null;
    /// <summary>
    /// Row last clicked in whichever tab is showing. SetAllFalse clears it on every tab change, and
    /// DeleteFriend only prompts while it is non-null.
    /// </summary>
    protected MyFriendsInfo myDeleteData = null;
    /// <summary>
    /// Copy of FriendsState for the selected friend; it decides whether the team and chat buttons
    /// send a request or show a message.
    /// </summary>
    protected bool stateData = false;

    protected MyFriendsInfo myEnemyData = null;

    /// <summary>
    /// Refers to the manager's blacklist, set in RefreshBlackList; the blacklist case of AddFriend
    /// reads it.
    /// </summary>
    protected List<MyFriendsInfo> blackList;
    protected MyFriendsInfo blackListData = null;

    /// <summary>
    /// Daily praise cap; the remaining count shown is this minus MyPraiseNum, e.g. 10 - 3 shows 7.
    /// </summary>
    protected int mainplayerpraiseNum = 10;

    /// <summary>
    /// Row pools keyed by list index. An item is created the first time an index is needed and
    /// reused afterwards. Refreshes only hide items and never remove them, so a pool keeps as many
    /// items as the longest list drawn.
    /// </summary>
    private Dictionary<int, MyFriendItem> friendsAllItems = new Dictionary<int, MyFriendItem>();
    private Dictionary<int, MyFriendSingle> enemyAllItems = new Dictionary<int, MyFriendSingle>();
    private Dictionary<int, BlackListSingle> blackListItems = new Dictionary<int, BlackListSingle>();

	/// <summary>
	/// Only the friend panel starts active. The two requests below are answered through the manager
	/// events that HandEvent binds.
	/// </summary>
	void Awake()
	{
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (friendObj != null)
            friendObj.gameObject.SetActive(true);
        if (enemyObj != null)
            enemyObj.gameObject.SetActive(false);
        if (blackyObj != null)
            blackyObj.gameObject.SetActive(false);

        GameCenter.myFriendMng.C2S_RequestFriends(MyFriendActionType.AskFriendsScene);
        GameCenter.myFriendMng.C2S_AskEnemyDate();
	}
	
    /// <summary>
    /// Handlers are assigned with = rather than +=, so reopening the window replaces them instead
    /// of stacking duplicates. The friend tab is drawn on every open.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;

        if (friendToggle != null)
            UIEventListener.Get(friendToggle.gameObject).onClick = OnCheckChange;
        if (enemyToggle != null)
            UIEventListener.Get(enemyToggle.gameObject).onClick = OnCheckChange;
        if (blackToggle != null)
            UIEventListener.Get(blackToggle.gameObject).onClick = OnCheckChange;

        if (addBtn != null)
            UIEventListener.Get(addBtn.gameObject).onClick = AddFriend;
        if (fastAddBtn != null)
            UIEventListener.Get(fastAddBtn.gameObject).onClick = FastAddFriends;
        if (historyBtn != null)
            UIEventListener.Get(historyBtn.gameObject).onClick = OnClickHistoryItem;
        if (teamBtn != null)
            UIEventListener.Get(teamBtn.gameObject).onClick = OnClickTeam;
        if (chatBtn != null)
            UIEventListener.Get(chatBtn.gameObject).onClick = OnClickChat;
        if (delBtn != null)
            UIEventListener.Get(delBtn.gameObject).onClick = DeleteFriend;

        RefreshMyFriend();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Bind and unbind must list the same handlers, so that a released window leaves no callbacks
    /// on the managers. A friend update runs both RefreshMyFriend and displayFriend. A teammate
    /// change redraws the friend list, which reselects the first row and so recomputes the team
    /// button state.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.myFriendMng.OnMyFriendsInfoUpdate += RefreshMyFriend;
            GameCenter.myFriendMng.OnMyFriendsInfoUpdate += displayFriend;
            GameCenter.myFriendMng.OnMyEnemyInfoUpdate += RefreshMyEnemy;
            GameCenter.teamMng.onTeammateUpdateEvent += RefreshMyFriend;
            GameCenter.myFriendMng.OnBlackListInfoUpdate += RefreshBlackList;
        }
        else
        {
            GameCenter.myFriendMng.OnMyFriendsInfoUpdate -= RefreshMyFriend;
            GameCenter.myFriendMng.OnMyFriendsInfoUpdate -= displayFriend;
            GameCenter.myFriendMng.OnMyEnemyInfoUpdate -= RefreshMyEnemy;
            GameCenter.teamMng.onTeammateUpdateEvent -= RefreshMyFriend;
            GameCenter.myFriendMng.OnBlackListInfoUpdate -= RefreshBlackList;
        }
    }

    /// <summary>
    /// Also releases the recommend and history windows, which this window can open over itself.
    /// </summary>
    private void CloseWnd(GameObject _go)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.FRIEND);
        GameCenter.uIMng.ReleaseGUI(GUIType.RECOMMENDFRIENDS);
        GameCenter.uIMng.ReleaseGUI(GUIType.HISTORYITEMS);
    }

    private void OnClickHistoryItem(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS, GUIType.FRIEND);
    }
    /// <summary>
    /// Shared by all three toggles and run after the click has updated their values. SetAllFalse
    /// restores every button first, so each branch only disables what its tab does not support:
    /// enemies and the blacklist lose team and chat (collider off, sprite grayed), and the
    /// blacklist also hides fast add.
    /// </summary>
    private void OnCheckChange(GameObject _go)
    {
        if (friendObj == null || enemyObj == null || blackToggle == null)
            return;

        SetAllFalse();

        if (friendToggle.value)
        {
            curRelationType = MyRelationType.FRIEND;
            RefreshMyFriend();
            if (friendObj != null)
            friendObj.gameObject.SetActive(true);
        }
        else if (enemyToggle.value)
        {
            curRelationType = MyRelationType.ENEMY;
            if (enemyObj != null)
            enemyObj.gameObject.SetActive(true);
            // teamBtn and chatBtn are used without null checks here and in SetAllFalse.
            BoxCollider teamBoxCollider = teamBtn.GetComponent<BoxCollider>();
            if (teamBoxCollider != null)
            {
                teamBoxCollider.enabled = false;
            }
            BoxCollider chatBoxCollider = chatBtn.GetComponent<BoxCollider>();
            if (chatBoxCollider != null)
            {
                chatBoxCollider.enabled = false;
            }
            if (teamBack != null)
            {
                teamBack.IsGray = UISpriteEx.ColorGray.Gray;
            }
            if (chatBack != null)
            {
                chatBack.IsGray = UISpriteEx.ColorGray.Gray;
            }
            RefreshMyEnemy();
        }
        else if (blackToggle.value)
        {
            curRelationType = MyRelationType.BLACKLIST;
            if (blackyObj != null)
                blackyObj.gameObject.SetActive(true);
            if (fastAddBtn != null)
                fastAddBtn.gameObject.SetActive(false);
            BoxCollider teamBoxCollider = teamBtn.GetComponent<BoxCollider>();
            if (teamBoxCollider != null)
            {
                teamBoxCollider.enabled = false;
            }
            BoxCollider chatBoxCollider = chatBtn.GetComponent<BoxCollider>();
            if (chatBoxCollider != null)
            {
                chatBoxCollider.enabled = false;
            }
            if (teamBack != null)
            {
                teamBack.IsGray = UISpriteEx.ColorGray.Gray;
            }
            if (chatBack != null)
            {
                chatBack.IsGray = UISpriteEx.ColorGray.Gray;
            }
            RefreshBlackList();
        }
    }
    /// <summary>
    /// Resets the window to the friend-tab button state with all panels hidden. Clearing
    /// myDeleteData keeps a row chosen in the old tab from being deleted from the new one.
    /// </summary>
    private void SetAllFalse()
    {
        myDeleteData = null;
        if (friendObj != null)
            friendObj.gameObject.SetActive(false);
        if (enemyObj != null)
            enemyObj.gameObject.SetActive(false);
        if (blackyObj != null)
            blackyObj.gameObject.SetActive(false);
        BoxCollider teamBoxCollider = teamBtn.GetComponent<BoxCollider>();
        if (teamBoxCollider != null)
        {
            teamBoxCollider.enabled = true;
        }
        BoxCollider chatBoxCollider = chatBtn.GetComponent<BoxCollider>();
        if (chatBoxCollider != null)
        {
            chatBoxCollider.enabled = true;
        }
        if (fastAddBtn != null)
            fastAddBtn.gameObject.SetActive(true);
        if (teamBack != null)
        {
            teamBack.IsGray = UISpriteEx.ColorGray.normal;
        }
        if (chatBack != null)
        {
            chatBack.IsGray = UISpriteEx.ColorGray.normal;
        }
    }

    /// <summary>
    /// Branches on curRelationType and allows at most 50 entries: with 49 the request is sent, with
    /// 50 client message 80 is shown. A name already in the list (exact string match) gives message
    /// 41 with that name, and the player's own name is dropped without a message. The input is
    /// cleared on every path except the full-list one.
    /// </summary>
    private void AddFriend(GameObject _go)
    {
        if (addInput != null)
        {
            string friendName = addInput.value;
            switch (curRelationType)
            {
                case MyRelationType.FRIEND:
                    if (myFriendsList.Count < 50)
                    {
                        for (int i = 0; i < myFriendsList.Count; i++)
                        {
                            if (friendName == myFriendsList[i].FriendsName)
                            {
                                GameCenter.messageMng.AddClientMsg(41, friendName);
                                addInput.value = string.Empty;
                                return;
                            }
                        }

                        if (friendName == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                        {
                            addInput.value = string.Empty;
                            return;
                        }

                        GameCenter.myFriendMng.C2S_RequestAddSearch(friendName);
                        addInput.value = string.Empty;
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(80);
                    }
                    break;
                // The enemy case checks the friend list and sends the same friend search request
                // as the friend case.
                case MyRelationType.ENEMY:
                    if (myFriendsList.Count < 50)
                    {
                        for (int i = 0; i < myFriendsList.Count; i++)
                        {
                            if (friendName == myFriendsList[i].FriendsName)
                            {
                                GameCenter.messageMng.AddClientMsg(41, friendName);
                                addInput.value = string.Empty;
                                return;
                            }
                        }

                        if (friendName == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                        {
                            addInput.value = string.Empty;
                            return;
                        }

                        GameCenter.myFriendMng.C2S_RequestAddSearch(friendName);
                        addInput.value = string.Empty;
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(80);
                    }
                    break;
                // Blacklist entries are compared by BlackListName, and the name is sent as a
                // blacklist add instead of a search.
                case MyRelationType.BLACKLIST:
                    if (blackList.Count < 50)
                    {
                        for (int i = 0; i < blackList.Count; i++)
                        {
                            if (friendName == blackList[i].BlackListName)
                            {
                                GameCenter.messageMng.AddClientMsg(41, friendName);
                                addInput.value = string.Empty;
                                return;
                            }
                        }

                        if (friendName == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                        {
                            addInput.value = string.Empty;
                            return;
                        }
                        GameCenter.myFriendMng.C2S_AddBlackListForName(friendName);
                        addInput.value = string.Empty;
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(80);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Asks the server for recommendations, then opens the recommend window, which draws the list
    /// once the manager raises its update event.
    /// </summary>
    private void FastAddFriends(GameObject _go)
    {
        GameCenter.myFriendMng.C2S_RequestFriends(MyFriendActionType.AskForRecommend);
        GameCenter.uIMng.SwitchToUI(GUIType.RECOMMENDFRIENDS, GUIType.FRIEND);
    }

    /// <summary>
    /// Does nothing until a friend row has been clicked. When stateData is true it sends an invite
    /// and shows message 89, otherwise it shows message 68.
    /// </summary>
    private void OnClickTeam(GameObject _go)
    {
        if (myFriendsData != null)
        {
            if (stateData)
            {
                GameCenter.teamMng.C2S_TeamInvite(myFriendsData.FriendsID);
                GameCenter.messageMng.AddClientMsg(89);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(68);
            }
        }
    }

    /// <summary>
    /// Opens a private chat addressed by the friend's name when stateData is true, otherwise shows
    /// message 87.
    /// </summary>
    private void OnClickChat(GameObject _go)
    {
        if (myFriendsData != null)
        {
            if (stateData)
            {
                GameCenter.chatMng.SelectChatTypeByAnotherFun(ChatInfo.Type.Private, myFriendsData.FriendsName);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(87);
            }
        }
    }

    private void DeleteFriend(GameObject _go)
    {
        if (myDeleteData != null)
        {
            // Message 57 gets two callbacks: the first runs DeleteResult, the second does nothing.
            GameCenter.messageMng.AddClientMsg(57, new MessageST.MessDel[2] { delegate { DeleteResult(); }, delegate { } });
        }
    }

    /// <summary>
    /// The id comes from the current tab's own selection field (myFriendsData, myEnemyData or
    /// blackListData), not from myDeleteData, and the tab also chooses the action type. If
    /// curRelationType matches none of the cases, id 0 is sent with AskForDelFriend. The null
    /// return is discarded by the wrapping delegate.
    /// </summary>
    protected MessageST.MessDel DeleteResult()
    {
        ulong curfriendsID = 0;
        MyFriendActionType friendMessage = MyFriendActionType.AskForDelFriend;

        switch (curRelationType)
        {
            case MyRelationType.FRIEND:
                curfriendsID = myFriendsData.FriendsID;
                friendMessage = MyFriendActionType.AskForDelFriend;
                break;
            case MyRelationType.ENEMY:
                curfriendsID = myEnemyData.EnemyID;
                friendMessage = MyFriendActionType.AskForDelRevenge;
                break;
            case MyRelationType.BLACKLIST:
                curfriendsID = blackListData.BlackListID;
                friendMessage = MyFriendActionType.DelBlackListForId;
                break;
        }
        GameCenter.myFriendMng.C2S_RequestDelFriend(curfriendsID, friendMessage);
        return null;
    }
    #region  刷新好友界面
    /// <summary>
    /// Hides every pooled row, updates the praise labels, and sorts the manager's list in place so
    /// that row indexes follow the comparer's order. It then fills or reuses one item per entry and
    /// lays out the grid. "[b]" is NGUI's bold markup.
    /// </summary>
    public void RefreshMyFriend()
    {
        HideAllDate();

        if (myselfPraiseNum != null)
            myselfPraiseNum.text = "[b]"+GameCenter.myFriendMng.MyselfPraise.ToString();
        if (praiseRemainderNum != null)
            praiseRemainderNum.text = "[b]" + (mainplayerpraiseNum - GameCenter.myFriendMng.MyPraiseNum).ToString();
        GameCenter.myFriendMng.myFriendsList.Sort(MyFriendsComparer.Instance);
        
        myFriendsList = GameCenter.myFriendMng.myFriendsList;
        for (int i = 0; i < myFriendsList.Count; i++)
        {
            if (!friendsAllItems.ContainsKey(i))
            {
                MyFriendItem myFriendItem = MyFriendItem.CreateNewMyFriend(myFriendsList[i], friendgrid.transform,RefMyFriend);
                friendsAllItems.Add(i, myFriendItem);
            }
            else
            {
                friendsAllItems[i].FriendsSetData(myFriendsList[i], RefMyFriend);
                friendsAllItems[i].gameObject.SetActive(true);
            }
        }
        if (myFriendsList.Count != 0)
        {
            // Sends OnClick to the first row with its friendsObj, so that after every redraw the
            // first row is handled as if clicked. RequireReceiver makes Unity log an error if no
            // receiver exists.
            friendsAllItems[0].SendMessage("OnClick", friendsAllItems[0].friendsObj, SendMessageOptions.RequireReceiver);
        }
        if (friendgrid != null)
        {
            friendgrid.Reposition();
        }
        // Shows client message 91 whenever the manager's operation state is 2 at redraw time.
        if (GameCenter.myFriendMng.FriendOperationState == 2)
        {
            GameCenter.messageMng.AddClientMsg(91);
        }
    }

    /// <summary>
    /// Row click callback; the row's MyFriendsInfo is carried in its UIEventListener parameter. A
    /// friend already in TeammatesDic gets the team button disabled and grayed, any other friend
    /// gets it enabled.
    /// </summary>
    public void RefMyFriend(GameObject go)
    {
        MyFriendsInfo myfriendsInfo = UIEventListener.Get(go).parameter as MyFriendsInfo;

        if (GameCenter.teamMng.TeammatesDic.ContainsKey(myfriendsInfo.FriendsID))
        {
            BoxCollider teamBoxCollider = teamBtn.GetComponent<BoxCollider>();
            if (teamBoxCollider != null)
            {
                teamBoxCollider.enabled = false;
            }
            // teamBack is used without a null check in both branches.
            teamBack.IsGray = UISpriteEx.ColorGray.Gray;
        }
        else
        {
            BoxCollider teamBoxCollider = teamBtn.GetComponent<BoxCollider>();
            if (teamBoxCollider != null)
            {
                teamBoxCollider.enabled = true;
            }
            teamBack.IsGray = UISpriteEx.ColorGray.normal;
        }
        myFriendsData = myfriendsInfo;
        myDeleteData = myfriendsInfo;

        stateData = myfriendsInfo.FriendsState;
    }

    private void HideAllDate()
    {
        foreach (MyFriendItem myfri in friendsAllItems.Values)
        {
            myfri.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// When the operation state is 1, it forces the friend toggle on and the enemy toggle off. It
    /// then sends OnClick to the toggle's GameObject so the same tab switch runs as for a user
    /// click.
    /// </summary>
    private void displayFriend()
    {
        if (GameCenter.myFriendMng.FriendOperationState == 1)
        {
            friendToggle.value = true;
            enemyToggle.value = false;

            friendToggle.SendMessage("OnClick", friendToggle, SendMessageOptions.RequireReceiver);
        }
    }
    #endregion

    #region  刷新仇人界面

    /// <summary>
    /// Follows the same pattern as RefreshMyFriend without the remaining-praise label. The OnClick
    /// to row 0 sits inside the loop, so it is sent once per enemy and only when the list is
    /// non-empty.
    /// </summary>
    public void RefreshMyEnemy()
    {
        HideAllMyEnemDate();

        if (myselfPraiseNum != null)
            myselfPraiseNum.text = "[b]" + GameCenter.myFriendMng.MyselfPraise.ToString();

        GameCenter.myFriendMng.myEnemyList.Sort(MyEnemyComparer.Instance);
        List<MyFriendsInfo> myEnemyList = GameCenter.myFriendMng.myEnemyList;
        for (int i = 0; i < myEnemyList.Count; i++)
        {
            if (!enemyAllItems.ContainsKey(i))
            {
                MyFriendSingle myenemy = MyFriendSingle.CreateNewEnemy(myEnemyList[i], enemygrid.transform, RefMyEnemy);
                enemyAllItems.Add(i, myenemy);
            }
            else
            {
                enemyAllItems[i].EnemySetData(myEnemyList[i],RefMyEnemy);
                enemyAllItems[i].gameObject.SetActive(true);
            }
            if (myEnemyList.Count != 0)
            {
                enemyAllItems[0].SendMessage("OnClick", enemyAllItems[0].friendsObj, SendMessageOptions.RequireReceiver);
            }
        }
        if (enemygrid != null)
        {
            enemygrid.Reposition();
        }
    }

    /// <summary>
    /// Enemy row click callback; stores the entry for DeleteResult and DeleteFriend.
    /// </summary>
    public void RefMyEnemy(GameObject go)
    {
        MyFriendsInfo myfriendsInfo = UIEventListener.Get(go).parameter as MyFriendsInfo;

        myEnemyData = myfriendsInfo;

        myDeleteData = myfriendsInfo;
    }

    private void HideAllMyEnemDate()
    {
        foreach (MyFriendSingle myenemy in enemyAllItems.Values)
        {
            myenemy.gameObject.SetActive(false);
        }
    }
    #endregion

    #region  刷新黑名单界面
    /// <summary>
    /// Unlike the other tabs, the blacklist is not sorted. The OnClick to row 0 is inside the loop,
    /// so an empty list selects nothing.
    /// </summary>
    public void RefreshBlackList()
    {
        HideBlackListDate();

        if (myselfPraiseNum != null)
            myselfPraiseNum.text = "[b]" + GameCenter.myFriendMng.MyselfPraise.ToString();
        blackList = GameCenter.myFriendMng.blackList;
        for (int i = 0; i < blackList.Count; i++)
        {
            if (!blackListItems.ContainsKey(i))
            {
                BlackListSingle blackItem = BlackListSingle.CreateNewBlackList(blackList[i], blackgrid.transform,RefBlackList);
                blackListItems.Add(i, blackItem);
            }
            else
            {
                blackListItems[i].BlackListSetData(blackList[i], RefBlackList);
                blackListItems[i].gameObject.SetActive(true);
            }
            blackListItems[0].SendMessage("OnClick", blackListItems[0].blackListObj, SendMessageOptions.RequireReceiver);
        }
        if (blackgrid != null)
        {
            blackgrid.Reposition();
        }
    }

    /// <summary>
    /// Blacklist row click callback; stores the entry for DeleteResult and DeleteFriend.
    /// </summary>
    public void RefBlackList(GameObject go)
    {
        MyFriendsInfo myfriendsInfo = UIEventListener.Get(go).parameter as MyFriendsInfo;

        blackListData = myfriendsInfo;

        myDeleteData = myfriendsInfo;
    }

    private void HideBlackListDate()
    {
        foreach (BlackListSingle myblack in blackListItems.Values)
        {
            myblack.gameObject.SetActive(false);
        }
    }
    #endregion
}
