/*
 * The player's friends and blocked players as the server sends them, and the checks other parts
 * make against them (is this player a friend, praised today, online; is this player blocked);
 * whether history came that the player has not looked at; the players the server recommends, less
 * those who became friends.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class NewMyFriendMng
{
    /// <summary>
    /// Each friends list message replaces this whole list; entries are not merged.
    /// </summary>
    public List<friends_info> myFriendsList = new List<friends_info>();
    /// <summary>
    /// Each blacklist message replaces this list as a whole, and no event fires when it changes.
    /// </summary>
    public List<blacklist_list> blackList = new List<blacklist_list>();

    /// <summary>
    /// 有未查看的历史信息（主界面的历史按钮）
    /// </summary>
    public bool HasHistory { get; set; }
    /// <summary>
    /// Fired only when a history message brings at least one entry, after HasHistory is set.
    /// </summary>
    public Action OnHistoryInfoUpdate;
    public Action OnMyFriendsInfoUpdate;

    /// <summary>
    /// 服务器推荐的好友（uid → RecommendData）
    /// </summary>
    public FDictionary RecommendFriendsDic = new FDictionary();
    public List<RecommendData> recommendList = new List<RecommendData>();
    public Action OnRecommendFriendsUpdate;

    /// <summary>
    /// An existing GameCenter.newMyFriendMng is reused: its handlers are unregistered before Init
    /// registers them again, so each handler stays registered once, and its lists are emptied.
    /// </summary>
    public static NewMyFriendMng CreateNew()
    {
        if (GameCenter.newMyFriendMng == null)
        {
            NewMyFriendMng mng = new NewMyFriendMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.newMyFriendMng.UnRegist();
            GameCenter.newMyFriendMng.Init();
            return GameCenter.newMyFriendMng;
        }
    }

    protected void Init()
    {
        // State is emptied before the handlers are registered, so a reused manager starts as empty
        // as a new one.
        myFriendsList.Clear();
        blackList.Clear();
        HasHistory = false;
        RecommendFriendsDic.Clear();
        recommendList.Clear();
        // Each handler is registered under the id of the message it casts to: d290 friends, d291
        // blacklist, d293 history, d294 recommendations.
        MsgHander.Regist(0xD290, S2C_FriendsList);
        MsgHander.Regist(0xD291, S2C_BlackList);
        MsgHander.Regist(0xD293, S2C_HistoryList);
        MsgHander.Regist(0xD294, S2C_RecommendList);
    }

    protected void UnRegist()
    {
        // The same handler methods are passed here as in Init, so each id loses exactly the
        // handler Init gave it.
        MsgHander.UnRegist(0xD290, S2C_FriendsList);
        MsgHander.UnRegist(0xD291, S2C_BlackList);
        MsgHander.UnRegist(0xD293, S2C_HistoryList);
        MsgHander.UnRegist(0xD294, S2C_RecommendList);
    }

    protected void S2C_FriendsList(Pt _pt)
    {
        pt_friends_list_d290 info = _pt as pt_friends_list_d290;
        if (info != null)
        {
            // Keeps the message's own list object rather than building a copy.
            myFriendsList = info.friends_info;
            for (int i = 0; i < myFriendsList.Count; i++)
            {
                // Each current friend is dropped from the recommendations, so a player recommended
                // earlier stops showing once befriended.
                RecommendFriendsDic.Remove(myFriendsList[i].uid);
            }
            if (OnMyFriendsInfoUpdate != null)
            {
                OnMyFriendsInfoUpdate();
            }
        }
    }

    protected void S2C_RecommendList(Pt _pt)
    {
        pt_recommend_list_d294 info = _pt as pt_recommend_list_d294;
        if (info != null)
        {
            // Cleared first, so the dictionary holds only this message's recommendations and none
            // from earlier messages.
            RecommendFriendsDic.Clear();
            for (int i = 0; i < info.relation_info.Count; i++)
            {
                RecommendFriendsDic[info.relation_info[i].uid] = new RecommendData(info.relation_info[i]);
            }
            if (OnRecommendFriendsUpdate != null)
            {
                OnRecommendFriendsUpdate();
            }
        }
    }

    protected void S2C_BlackList(Pt _pt)
    {
        pt_blacklist_d291 info = _pt as pt_blacklist_d291;
        if (info != null)
        {
            // Replaced as a whole; unlike the friends list, no event fires here.
            blackList = info.blacklist_list;
        }
    }

    protected void S2C_HistoryList(Pt _pt)
    {
        pt_history_list_d293 info = _pt as pt_history_list_d293;
        // Only a non-empty history list sets HasHistory; an empty one neither sets nor clears it.
        if (info != null && info.history_info_list.Count > 0)
        {
            HasHistory = true;
            if (OnHistoryInfoUpdate != null)
            {
                OnHistoryInfoUpdate();
            }
        }
    }

    /// <summary>
    /// Returns the first friend whose name equals _name exactly (== on strings is case-sensitive),
    /// or null when there is none.
    /// </summary>
    protected friends_info GetFriendByName(string _name)
    {
        return myFriendsList.Find(delegate(friends_info _friend) { return _friend.name == _name; });
    }

    public bool CheckPlayerIsMyFriends(string _name)
    {
        return GetFriendByName(_name) != null;
    }

    /// <summary>
    /// 今天是否已给该好友点赞
    /// </summary>
    public bool CheckPlayerIsPraiseByName(string _name)
    {
        friends_info friend = GetFriendByName(_name);
        // thumb_up 1 counts as praised today; any other value, or a name that is not a friend,
        // gives false.
        return friend != null && friend.thumb_up == 1;
    }

    public bool CheckPlayerIsOnlineByName(string _name)
    {
        friends_info friend = GetFriendByName(_name);
        // state 1 counts as online; an unknown name is treated as offline.
        return friend != null && friend.state == 1;
    }

    public bool CheckPlayerIsMyFriendsByID(ulong _playerID)
    {
        // Matches by uid, so it still works when two friends share a name.
        return myFriendsList.Exists(delegate(friends_info _friend) { return _friend.uid == _playerID; });
    }

    public bool CheckPlayerIsBalckListByID(ulong _playerID)
    {
        // Compares the id against each entry's blacklist_uid.
        return blackList.Exists(delegate(blacklist_list _black) { return _black.blacklist_uid == _playerID; });
    }
}
