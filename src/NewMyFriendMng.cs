/*
 * The player's friends and blocked players as the server sends them, and the checks other parts
 * make against them (is this player a friend, is this player blocked).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class NewMyFriendMng
{
    public List<friends_info> myFriendsList = new List<friends_info>();
    public List<blacklist_list> blackList = new List<blacklist_list>();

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
        myFriendsList.Clear();
        blackList.Clear();
        MsgHander.Regist(0xD290, S2C_FriendsList);
        MsgHander.Regist(0xD291, S2C_BlackList);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD290, S2C_FriendsList);
        MsgHander.UnRegist(0xD291, S2C_BlackList);
    }

    protected void S2C_FriendsList(Pt _pt)
    {
        pt_friends_list_d290 info = _pt as pt_friends_list_d290;
        if (info != null)
        {
            myFriendsList = info.friends_info;
        }
    }

    protected void S2C_BlackList(Pt _pt)
    {
        pt_blacklist_d291 info = _pt as pt_blacklist_d291;
        if (info != null)
        {
            blackList = info.blacklist_list;
        }
    }

    public bool CheckPlayerIsMyFriendsByID(ulong _playerID)
    {
        return myFriendsList.Exists(delegate(friends_info _friend) { return _friend.uid == _playerID; });
    }

    public bool CheckPlayerIsBalckListByID(ulong _playerID)
    {
        return blackList.Exists(delegate(blacklist_list _black) { return _black.blacklist_uid == _playerID; });
    }
}
