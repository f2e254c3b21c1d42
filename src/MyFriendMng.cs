/*
 * The player's friends, enemies, blocked and recommended players as the server sends them (wrapped
 * for the friends window), the praise counts, and the friend requests to the server (MyFriendActionType
 * actions: with a player's id in pt_action_int_d003, with a name in pt_action_string_d004).
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class MyFriendMng
{
    /// <summary>
    /// Each list is rebuilt whole from the server's latest packet of its kind; nothing here adds or
    /// removes single entries.
    /// </summary>
    public List<MyFriendsInfo> myFriendsList = new List<MyFriendsInfo>();
    public List<MyFriendsInfo> myEnemyList = new List<MyFriendsInfo>();
    public List<MyFriendsInfo> blackList = new List<MyFriendsInfo>();
    /// <summary>
    /// 推荐的好友（uid → MyFriendsInfo），及其列表
    /// </summary>
    public Dictionary<ulong, MyFriendsInfo> recommendFriendsDic = new Dictionary<ulong, MyFriendsInfo>();
    /// <summary>
    /// Holds the same objects as recommendFriendsDic; a uid sent twice stays twice in this list but
    /// once (the later) in the dictionary.
    /// </summary>
    public List<MyFriendsInfo> recommendFriendsList = new List<MyFriendsInfo>();

    /// <summary>
    /// These three come only with the friends list packet and are zeroed by Init.
    /// </summary>
    protected int myPraiseNum = 0;
    protected int myselfPraise = 0;
    protected int friendOperationState = 0;

    public Action OnMyFriendsInfoUpdate;
    public Action OnMyEnemyInfoUpdate;
    public Action OnBlackListInfoUpdate;

    /// <summary>
    /// The existing instance is reused; UnRegist then Init drops and re-registers the handlers, and
    /// Init also clears every list and count.
    /// </summary>
    public static MyFriendMng CreateNew()
    {
        if (GameCenter.myFriendMng == null)
        {
            MyFriendMng mng = new MyFriendMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.myFriendMng.UnRegist();
            GameCenter.myFriendMng.Init();
            return GameCenter.myFriendMng;
        }
    }

    protected void Init()
    {
        myFriendsList.Clear();
        myEnemyList.Clear();
        blackList.Clear();
        recommendFriendsDic.Clear();
        recommendFriendsList.Clear();
        myPraiseNum = myselfPraise = friendOperationState = 0;
        MsgHander.Regist(0xD290, S2C_FriendsList);
        MsgHander.Regist(0xD291, S2C_BlackList);
        MsgHander.Regist(0xD292, S2C_EnemyList);
        MsgHander.Regist(0xD294, S2C_RecommendList);
    }

    /// <summary>
    /// Only unregisters; the data is cleared by Init.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD290, S2C_FriendsList);
        MsgHander.UnRegist(0xD291, S2C_BlackList);
        MsgHander.UnRegist(0xD292, S2C_EnemyList);
        MsgHander.UnRegist(0xD294, S2C_RecommendList);
    }

    /// <summary>
    /// 今日已点赞次数
    /// </summary>
    public int MyPraiseNum
    {
        get { return myPraiseNum; }
    }

    /// <summary>
    /// 自己被点赞数
    /// </summary>
    public int MyselfPraise
    {
        get { return myselfPraise; }
    }

    /// <summary>
    /// 上次好友请求的结果：1 加上了好友，2 见消息91
    /// </summary>
    public int FriendOperationState
    {
        get { return friendOperationState; }
    }

    protected void S2C_FriendsList(Pt _pt)
    {
        pt_friends_list_d290 info = _pt as pt_friends_list_d290;
        if (info != null)
        {
            // The operation state and both praise counts are refreshed with every friends list,
            // whatever caused it.
            friendOperationState = (int)info.oper_state;
            myPraiseNum = (int)info.thumb_up_num;
            myselfPraise = (int)info.by_thumb_up_num;
            myFriendsList.Clear();
            for (int i = 0; i < info.friends_info.Count; i++)
            {
                myFriendsList.Add(new MyFriendsInfo(info.friends_info[i]));
            }
            if (OnMyFriendsInfoUpdate != null)
            {
                OnMyFriendsInfoUpdate();
            }
        }
    }

    /// <summary>
    /// Enemies are stored in the order the server sent them; no sorting happens here.
    /// </summary>
    protected void S2C_EnemyList(Pt _pt)
    {
        pt_enemy_list_d292 info = _pt as pt_enemy_list_d292;
        if (info != null)
        {
            myEnemyList.Clear();
            for (int i = 0; i < info.enemy_info.Count; i++)
            {
                myEnemyList.Add(new MyFriendsInfo(info.enemy_info[i]));
            }
            if (OnMyEnemyInfoUpdate != null)
            {
                OnMyEnemyInfoUpdate();
            }
        }
    }

    /// <summary>
    /// Unlike the other lists, updating the recommendations fires no event.
    /// </summary>
    protected void S2C_RecommendList(Pt _pt)
    {
        pt_recommend_list_d294 info = _pt as pt_recommend_list_d294;
        if (info != null)
        {
            recommendFriendsDic.Clear();
            recommendFriendsList.Clear();
            for (int i = 0; i < info.relation_info.Count; i++)
            {
                MyFriendsInfo friend = new MyFriendsInfo(info.relation_info[i]);
                recommendFriendsDic[info.relation_info[i].uid] = friend;
                recommendFriendsList.Add(friend);
            }
        }
    }

    protected void S2C_BlackList(Pt _pt)
    {
        pt_blacklist_d291 info = _pt as pt_blacklist_d291;
        if (info != null)
        {
            blackList.Clear();
            for (int i = 0; i < info.blacklist_list.Count; i++)
            {
                blackList.Add(new MyFriendsInfo(info.blacklist_list[i]));
            }
            if (OnBlackListInfoUpdate != null)
            {
                OnBlackListInfoUpdate();
            }
        }
    }

    /// <summary>
    /// Both checks are answered by newMyFriendMng, not by the lists held here.
    /// </summary>
    public bool CheckPlayerIsMyFriends(string _name)
    {
        return GameCenter.newMyFriendMng.CheckPlayerIsMyFriends(_name);
    }

    public bool CheckPlayerIsPraiseByName(string _name)
    {
        return GameCenter.newMyFriendMng.CheckPlayerIsPraiseByName(_name);
    }

    /// <summary>
    /// 请求好友列表、推荐列表等（_type 定）
    /// </summary>
    public void C2S_RequestFriends(MyFriendActionType _type)
    {
        // List requests carry no player, so the data is 0.
        C2S_FriendAction(_type, 0);
    }

    /// <summary>
    /// 请求仇人列表
    /// </summary>
    public void C2S_AskEnemyDate()
    {
        C2S_FriendAction(MyFriendActionType.AskForEnemyInfo, 0);
    }

    /// <summary>
    /// 加好友
    /// </summary>
    public void C2S_RequestAddFriend(ulong _playerID)
    {
        C2S_FriendAction(MyFriendActionType.AskForAddFriend, _playerID);
    }

    /// <summary>
    /// 删除好友、仇人、黑名单，或给好友点赞（_type 定）
    /// </summary>
    public void C2S_RequestDelFriend(ulong _playerID, MyFriendActionType _type)
    {
        // The same packet serves several actions; only _type tells the server what to do with the
        // player.
        C2S_FriendAction(_type, _playerID);
    }

    /// <summary>
    /// 通过ID加入黑名单
    /// </summary>
    public void C2S_AddBlackListForId(ulong _playerID)
    {
        C2S_FriendAction(MyFriendActionType.AddBlackListForId, _playerID);
    }

    /// <summary>
    /// 按名字加好友
    /// </summary>
    public void C2S_RequestAddSearch(string _name)
    {
        C2S_FriendAction(MyFriendActionType.AskForAddSearchFriend, _name);
    }

    /// <summary>
    /// 按名字加入黑名单
    /// </summary>
    public void C2S_AddBlackListForName(string _name)
    {
        C2S_FriendAction(MyFriendActionType.AddBlackListForName, _name);
    }

    /// <summary>
    /// 按名字点赞
    /// </summary>
    public void C2S_AskNamePraise(string _name)
    {
        C2S_FriendAction(MyFriendActionType.AskNamePriase, _name);
    }

    /// <summary>
    /// Actions on a player's id go in an int action packet; those on a name use the string overload
    /// below.
    /// </summary>
    protected void C2S_FriendAction(MyFriendActionType _action, ulong _playerID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_action;
        msg.data = _playerID;
        NetMsgMng.SendMsg(msg);
    }

    protected void C2S_FriendAction(MyFriendActionType _action, string _name)
    {
        pt_action_string_d004 msg = new pt_action_string_d004();
        msg.action = (int)_action;
        msg.data = _name;
        NetMsgMng.SendMsg(msg);
    }
}
