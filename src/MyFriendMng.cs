/*
 * Friend requests to the server (MyFriendActionType actions): add a friend, block a player.
 */
using st.net.NetBase;

public class MyFriendMng
{
    public static MyFriendMng CreateNew()
    {
        return new MyFriendMng();
    }

    /// <summary>
    /// 加好友
    /// </summary>
    public void C2S_RequestAddFriend(ulong _playerID)
    {
        C2S_FriendAction(MyFriendActionType.AskForAddFriend, _playerID);
    }

    /// <summary>
    /// 通过ID加入黑名单
    /// </summary>
    public void C2S_AddBlackListForId(ulong _playerID)
    {
        C2S_FriendAction(MyFriendActionType.AddBlackListForId, _playerID);
    }

    protected void C2S_FriendAction(MyFriendActionType _action, ulong _playerID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_action;
        msg.data = _playerID;
        NetMsgMng.SendMsg(msg);
    }
}
