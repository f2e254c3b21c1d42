/*
 * The login: the account and the chosen server, the connection to the game server, the login, the
 * account's characters, character creation and the login queue. The server's answers come back as
 * events for the windows (OnQueueChange, OnReCreateCharResult) or as the next stage.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Each S2C handler casts the message and drops any other type; each C2S method only builds a
/// message from its arguments or fields and sends it, so answers come back later through the
/// handlers that Init registers.
/// </summary>
public class LoginMng
{
    /// <summary>
    /// Sent unchanged by C2S_Login, together with Login_ID, so they must be set before it is
    /// called.
    /// </summary>
    public string Login_Name = string.Empty;
    public string Login_Word = string.Empty;

    /// <summary>
    /// 登录的服务器ID
    /// </summary>
    public int Login_ID;
    public string LoginServerName = string.Empty;

    /// <summary>
    /// 服务器ID是映射的（合服）
    /// </summary>
    public bool MappingSvrID;

    /// <summary>
    /// 游戏服务器（排队服）地址
    /// </summary>
    public string Quaue_IP = string.Empty;
    /// <summary>
    /// Stored here only: C2S_ConectQueueServer connects with the ip and port it is given, not with
    /// these fields.
    /// </summary>
    public int Quaue_port;

    /// <summary>
    /// 服务器列表当前页
    /// </summary>
    public int CurServerPage = 1;

    /// <summary>
    /// 服务器推荐的阵营
    /// </summary>
    public int DefaultCamp;

    /// <summary>
    /// 创建角色界面各职业的信息（职业→PlayerBaseInfo）
    /// </summary>
    public FDictionary createPlayerInfoDic = new FDictionary();

    /// <summary>
    /// 账号下的角色
    /// </summary>
    public List<PlayerBaseData> PlayerDataList = new List<PlayerBaseData>();

    /// <summary>
    /// 可创建的职业
    /// </summary>
    protected static int[] createProfs = new int[] { 3, 6, 9 };

    /// <summary>
    /// 服务器列表（网页服务返回的文字）
    /// </summary>
    public Action<string> OnServerListEvent;

    /// <summary>
    /// 排队位置变化
    /// </summary>
    public Action<int> OnQueueChange;

    /// <summary>
    /// 创建角色成功，参数为新角色ID
    /// </summary>
    public Action<ulong> OnReCreateCharResult;

    /// <summary>
    /// 主角信息换了新的
    /// </summary>
    public Action UpdateMainPlayInfoEvent;

    /// <summary>
    /// Nothing is stored here; each get reads NetMsgMng's static value.
    /// </summary>
    public NetMsgMng.ConnectServerType CurConnectServerType
    {
        get { return NetMsgMng.CurServerType; }
    }

    /// <summary>
    /// On a second call the existing instance takes its three handlers off, puts them back and
    /// empties PlayerDataList, while fields such as Login_Name, Login_ID and DefaultCamp keep their
    /// values.
    /// </summary>
    public static LoginMng CreateNew()
    {
        if (GameCenter.loginMng == null)
        {
            LoginMng res = new LoginMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.loginMng.UnRegist();
            GameCenter.loginMng.Init();
            return GameCenter.loginMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xA102, S2C_UsrList);
        MsgHander.Regist(0xA104, S2C_CreateCharResult);
        MsgHander.Regist(0xA10D, S2C_QueueIndex);
        PlayerDataList.Clear();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xA102, S2C_UsrList);
        MsgHander.UnRegist(0xA104, S2C_CreateCharResult);
        MsgHander.UnRegist(0xA10D, S2C_QueueIndex);
        PlayerDataList.Clear();
    }

    /// <summary>
    /// 建立创建角色界面各职业的信息
    /// </summary>
    public void InitCreatePlayerInfo()
    {
        // The dictionary is replaced, not cleared, so whoever holds the old one keeps its entries.
        // Each of the three profs 3, 6 and 9 gets a PlayerBaseInfo built from a PlayerBaseData
        // that has only prof set.
        createPlayerInfoDic = new FDictionary();
        for (int i = 0; i < createProfs.Length; i++)
        {
            PlayerBaseData data = new PlayerBaseData();
            data.prof = createProfs[i];
            createPlayerInfoDic[createProfs[i]] = new PlayerBaseInfo(data);
        }
    }

    #region C2S

    /// <summary>
    /// 连接游戏服务器
    /// </summary>
    public void C2S_ConectQueueServer(string _ip, int _port)
    {
        NetMsgMng.ConnectServer(_ip, _port, NetMsgMng.ConnectServerType.GAME_SERVER);
    }

    public void C2S_Login()
    {
        pt_login_a101 msg = new pt_login_a101();
        msg.acc_name = Login_Name;
        msg.password = Login_Word;
        // Cast to uint, so a negative id wraps, e.g. -1 becomes 4294967295.
        msg.server_id = (uint)Login_ID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// The result comes back through S2C_CreateCharResult and OnReCreateCharResult.
    /// </summary>
    public void C2S_ReqCreateChar(int _prof, string _name, int _camp)
    {
        pt_create_usr_a103 msg = new pt_create_usr_a103();
        msg.prof = (uint)_prof;
        msg.name = _name;
        msg.camp = (uint)_camp;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 用角色_id进入游戏，排队
    /// </summary>
    public void C2S_AskQueue(ulong _id)
    {
        // Only the character id is sent; positions the server reports reach OnQueueChange through
        // S2C_QueueIndex.
        pt_req_queue_a10b msg = new pt_req_queue_a10b();
        msg.uid = _id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_AskQueueIndex()
    {
        NetMsgMng.SendMsg(new pt_req_queue_index_a10c());
    }

    /// <summary>
    /// No local state is reset when leaving the queue.
    /// </summary>
    public void C2S_CancelQueue()
    {
        NetMsgMng.SendMsg(new pt_exit_queue_a10e());
    }

    #endregion

    #region S2C

    /// <summary>
    /// 角色列表：没有角色去创建，有则去选择
    /// </summary>
    protected void S2C_UsrList(Pt _info)
    {
        pt_usr_list_a102 info = _info as pt_usr_list_a102;
        if (info == null) return;
        // Kept even when the list is empty, so the create window can use the server's suggested
        // camp.
        DefaultCamp = (int)info.camp;
        // Rebuilt from scratch each time: e.g. two entries in usr_list give two PlayerBaseData and
        // the select stage, none gives the create stage.
        PlayerDataList.Clear();
        for (int i = 0; i < info.usr_list.Count; i++)
        {
            PlayerDataList.Add(new PlayerBaseData(info.usr_list[i]));
        }
        if (PlayerDataList.Count == 0)
        {
            GameCenter.instance.GoCreateChar();
        }
        else
        {
            GameCenter.instance.GoSelectChar();
        }
    }

    /// <summary>
    /// Passes the new uid on; it is not added to PlayerDataList here, and nothing is done when no
    /// one listens.
    /// </summary>
    protected void S2C_CreateCharResult(Pt _info)
    {
        pt_create_usr_ret_a104 info = _info as pt_create_usr_ret_a104;
        if (info != null && OnReCreateCharResult != null)
        {
            OnReCreateCharResult(info.uid);
        }
    }

    protected void S2C_QueueIndex(Pt _info)
    {
        pt_queue_index_a10d info = _info as pt_queue_index_a10d;
        if (info != null && OnQueueChange != null)
        {
            // index is cast to int for the listeners.
            OnQueueChange((int)info.index);
        }
    }

    #endregion
}
