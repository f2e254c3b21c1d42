/*
 * Drives the login screen and its server chooser. On open it restores saved credentials, warms
 * create-player effect assets and fetches a signed announcement. When a server-list JSON string
 * reaches RefreshServer, the code parses it into serverChoiceList and the paging fields, and
 * SetLastAndIntServer picks a default server. FillInfo then rebuilds the pooled server and page
 * items. Picking a server copies it into selectID, selectIP, selectedPort and selectedName, and a
 * login click sends selectID to CheckWhiteList. On success CheckWhiteList stores the returned
 * address in loginMng and either logs in at once or connects to the queue server first;
 * OnConnectStateChange then logs in once a game-server connection is up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Text;
using System.Security.Cryptography;




public class LoginWnd : GUIBase
{
    /// <summary>
    /// Values match the integer "state" field of the whitelist reply; CheckWhiteList treats 1 as
    /// success and turns each other listed value into a client message.
    /// </summary>
    public enum LoginBackType
    {
        SUCCESS = 1,            //无需要验证操作，或服务器验证通过
        MAINTAIN = 0,           //服务器维护
        SIGNERROR = -1,         //verifyCode验证失败
        MISSING = -2,           //参数缺失
        NOSERVERID = -3,        //服务器id错误或服务器开启之前
        EDITIONERROR = -4,      //客户端版本过低
        WHITENOTFOUND = -5      //白名单拒绝访问
    }

    //登陆账户
    public GameObject loginBtn;

    //登陆名
    public UIInput passNameTextField;

    //登陆密码
    public UIInput passWordTextField;

    //服务器IP
    public UIInput serverIPTextField;

    //服务端口
    public UIInput serverPortTextField;

    //开发模式下
    public GameObject devLoginBg;

    public GameObject devLoginParent;

    //平台模式下
    public GameObject platformLoginParent;
    public GameObject platformLoginBtn;

    public string url { get; set; }

    /// <summary>
    /// Millisecond timestamp (ticks / 10000) taken once in OpenNotice, so the announcement
    /// signature and query carry the same time.
    /// </summary>
    protected long noticeDateTime;

    //上次成功登录信息
    protected string lastName = string.Empty;
    protected string lastIP = string.Empty;
    protected string lastPort = string.Empty;

    //选服务器界面
    public GameObject choiceObj;

    //选服务器按钮
    public UIButton choiceBtn;

    //确认按钮
    public UIButton okBtn;

    //叉按钮
    public UIButton cancelBtn;

    //页面
    public UIGrid pageFather;
    public UIGrid serverFather;
    public UILabel curSelectServerLab;

    //最新服务器
    public UILabel statusLab;
    public ServerChoiceItem lastServerItem;
    public ServerChoiceItem introduceServerItem;

    protected ServerChoiceData curSelectData;

    /// <summary>
    /// Pooled server rows keyed by their index in serverChoiceList; rows are reused across
    /// refreshes, and rows past the current list length stay hidden.
    /// </summary>
    protected Dictionary<int, ServerChoiceItem> serverChoiceItems = new Dictionary<int, ServerChoiceItem>();
    /// <summary>
    /// Pooled page buttons keyed by page number, 1 to totalPage; HideItems relies on these keys
    /// being contiguous from 1.
    /// </summary>
    protected Dictionary<int, ServerPageItem> serverPageItems = new Dictionary<int, ServerPageItem>();

    //选中选服务器IP、ID
    protected string selectIP = string.Empty;
    protected string selectedPort = string.Empty;
    protected string selectedName = "0";

    protected int introduceServerID;
    protected string introduceServerName = string.Empty;
    protected string introduceServerIP = string.Empty;
    protected string introduceServerPort = string.Empty;

    //上次服务的ID
    protected int lastID;

    //上次选择服务器状态
    protected int lastStatus;

    //服务器下拉列表
    protected List<ServerChoiceData> serverChoiceList = new List<ServerChoiceData>();

    /// <summary>
    /// Page number taken from the last server-list reply.
    /// </summary>
    protected int curPage = 1;

    /// <summary>
    /// Server ID sent as SvrID in the whitelist signature and query; it stays 0 until a server list
    /// or a selection sets it.
    /// </summary>
    protected int selectID;

    /// <summary>
    /// Page count rounded up from total / pageSize; the chooser opens on this last page.
    /// </summary>
    protected int totalPage;

    /// <summary>
    /// Millisecond timestamp for the whitelist request, set on each login click just before
    /// CheckWhiteList starts.
    /// </summary>
    protected long dateTime;

    protected int seq;

    /// <summary>
    /// Set by OpenServerChoice so that the next FillInfo shows the chooser and toggles the last
    /// page; FillInfo clears it again.
    /// </summary>
    protected bool clickAsk = false;

    /// <summary>
    /// Last page requested; SelectPage ignores a request for the same page.
    /// </summary>
    protected int whichPage = 0;	//当前页码

    /// <summary>
    /// Record that a queue-server connection was started, and its Time.time.
    /// </summary>
    protected bool isStartConnect;
    protected float startConnectTime;

    /// <summary>
    /// Serial ID registered with msgLoackingMng as pending while the whitelist request is in
    /// flight.
    /// </summary>
    protected int loginSeralizedID;

    /// <summary>
    /// Yields null when the current stage is not a LoginStage.
    /// </summary>
    protected LoginStage LoginStage { get { return GameCenter.curGameStage as LoginStage; } }

    void Awake()
    {
        // Marks the window as mutually exclusive and places it on the base layer before the panels
        // are toggled.
        mutualExclusion = true;
        Layer = GUIZLayer.BASE;
        if (loginBtn != null)
        {
            UIEventListener.Get(platformLoginBtn).onClick = OnClickLoginBtn;
            UIEventListener.Get(choiceBtn.gameObject).onClick = OpenServerChoice;
        }
        // Platform builds show only the platform panel; other builds show the dev panel together
        // with the platform panel.
        if (GameCenter.instance.isPlatform)
        {
            if (devLoginBg != null)
            {
                devLoginBg.SetActive(false);
            }
            if (devLoginParent != null)
            {
                devLoginParent.SetActive(false);
            }
            if (platformLoginParent != null)
            {
                platformLoginParent.SetActive(true);
            }
        }
        else
        {
            if (devLoginBg != null)
            {
                devLoginBg.SetActive(false);
            }
            if (devLoginParent != null)
            {
                devLoginParent.SetActive(true);
            }
            if (platformLoginParent != null)
            {
                platformLoginParent.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Order: fill the inputs from loginMng, start model preloading, start the announcement
    /// request, then SetBase, which is empty.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
        PreloadModel();
        OpenNotice();
        SetBase();
    }

    /// <summary>
    /// Subscribes on bind and unsubscribes on unbind, so neither connection changes nor server
    /// lists reach a closed window.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.OnConnectStateChange += OnConnectStateChange;
            GameCenter.loginMng.OnServerListEvent += RefreshServer;
        }
        else
        {
            GameCenter.OnConnectStateChange -= OnConnectStateChange;
            GameCenter.loginMng.OnServerListEvent -= RefreshServer;
        }
    }

    protected void Refresh()
    {
        passNameTextField.value = GameCenter.loginMng.Login_Name;
        passWordTextField.value = GameCenter.loginMng.Login_Word;
        // The queue address is restored only in development mode, and only when an IP has been
        // saved.
        if (GameCenter.instance.isDevelopmentPattern && !string.IsNullOrEmpty(GameCenter.loginMng.Quaue_IP))
        {
            serverIPTextField.value = GameCenter.loginMng.Quaue_IP;
            serverPortTextField.value = GameCenter.loginMng.Quaue_port.ToString();
        }
    }


    void OpenNotice()
    {
        // Ticks are 100 ns, so dividing by 10000 gives milliseconds; for example 10,000 ticks is 1
        // ms. The coroutine is started by name.
        noticeDateTime = DateTime.Now.Ticks / 10000;
        StartCoroutine("LoginNotice");
    }

    IEnumerator LoginNotice()
    {
        // Outside platform builds a fixed source ID is used; platform builds ask the SDK manager
        // for one.
        string sourceId = "209";


        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
        }

        // The signed text is the query fields plus the time, followed by a fixed key; it is hashed
        // by StrToMD5 and sent as Sign.
        string noticeSignMD5 = "GameID=14&SourceID=" + sourceId + "&Time=" + noticeDateTime + ":SIGN_SECRET_PLACEHOLDER";
        string noticeWwwText = string.Empty;
        noticeWwwText = string.Format("http://uc.example/rpc/handle?Act=GetAnment&SourceID={0}&GameID=14&Time={1}&Sign={2}", sourceId, noticeDateTime, StrToMD5(noticeSignMD5));

        WWW _www = new WWW(noticeWwwText);

        yield return _www;
        JsonData wwwData = new JsonData();
        // TryParseJson returns null for empty or malformed text, so a failed request simply shows
        // no announcement.
        wwwData = TryParseJson(_www.text);
        // The "state" text check guards the indexer below against replies that lack that key.
        if (wwwData != null && _www.isDone && _www.text.Contains("state"))
        {
            // State 1 carries the announcement text in "data"; -1 and -2 are only logged, and any
            // other state is ignored.
            int _state = (int)wwwData["state"];
            if (_state == 1)
            {
                string loginNotice = (string)wwwData["data"];
                if (GameCenter.loginNoticeMng != null)
                {
                    GameCenter.loginNoticeMng.OpenLoginNotice(loginNotice);
                }
            }
            else if (_state == -1)
            {
                Debug.Log("参数错误");
            }
            else if (_state == -2)
            {
                Debug.Log("暂无数据");
            }
        }
    }



    /// <summary>
    /// A platform build with no SDK login yet starts the SDK login, with GameCenter.OnLoginResult
    /// as the callback, and returns; only a later click runs the whitelist check.
    /// </summary>
    protected void OnClickLoginBtn(GameObject _btn)
    {
        if (GameCenter.instance.isPlatform)
        {
            if (!GameCenter.instance.HasPlatformLogin)
            {
                LanreroSdkManager.Instance.UsrLogin("GameCenter", "OnLoginResult");
                return;
            }
        }

        dateTime = System.DateTime.Now.Ticks / 10000;
        StartCoroutine("CheckWhiteList");
    }
    #region 选择服务器

    //打开服务器页面
    protected void OpenServerChoice(GameObject go)
    {
        // whichPage is reset to 0 so SelectPage does not treat totalPage as a repeat. If no list
        // has arrived yet, totalPage is 0 and SelectPage(0) returns at once.
        clickAsk = true;
        this.whichPage = 0;
        this.SelectPage(this.totalPage);
    }

    #endregion


    protected IEnumerator CheckWhiteList()
    {
        // Outside platform builds the source ID is "0".
        string sourceId = "0";
        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
        }
        // The signature covers the source, the selected server ID and the timestamp, followed by
        // the same fixed key as the announcement.
        string signMD5 = "GameID=14&SourceID=" + sourceId + "&SvrID=" + selectID + "&Time=" + dateTime + ":SIGN_SECRET_PLACEHOLDER";
        string wwwText = string.Empty;

        // The endpoint depends on platform versus development and on inside-test versus live;
        // inside-test requests use a different GameID in the query.
        if (GameCenter.instance.isPlatform)
        {
            if (GameCenter.instance.isInsideTest)
            {
                wwwText = string.Format("http://user.example:9902/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=10", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }
            else
            {
                wwwText = string.Format("http://uc.example/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=14", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }
        }
        else
        {


            if (GameCenter.instance.isInsideTest)
            {
                wwwText = string.Format("http://203.0.113.10:9903/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=10", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }
            else
            {
                wwwText = string.Format("http://uc.example/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&GameID=14", sourceId, dateTime, StrToMD5(signMD5), selectID);
            }
        }
        WWW _www = new WWW(wwwText);
        // The serial ID is marked pending before the yield and released right after it, whatever
        // the reply.
        loginSeralizedID = (int)NetMsgMng.CreateNewSerializeID();
        GameCenter.msgLoackingMng.UpdateSerializeList(loginSeralizedID, true, false);
        yield return _www;
        GameCenter.msgLoackingMng.UpdateSerializeList(loginSeralizedID, false, false);
        // A missing or unparsable reply is only logged with the WWW error and ends the coroutine;
        // the user gets no message.
        JsonData loginData = TryParseJson(_www.text);
        if (loginData == null)
        {
            Debug.LogError("登陆验证请求失败: " + _www.error);
            yield break;
        }
        if ((int)loginData["state"] == 1)
        {
            if (loginData["data"] != null)
            {
                if (GameCenter.instance.isPlatform)
                {
                    GameCenter.loginMng.Login_ID = (int)loginData["data"]["svrID"];
                    GameCenter.loginMng.LoginServerName = (string)loginData["data"]["name"];
                    GameCenter.loginMng.Quaue_IP = (string)loginData["data"]["ip"];
                    GameCenter.loginMng.Quaue_port = int.Parse((string)loginData["data"]["port"]);
                    // A nonzero mappingSvrID replaces Login_ID; for example svrID 5 with
                    // mappingSvrID 2 logs in with ID 2. int.Parse throws if port is not numeric.
                    GameCenter.loginMng.MappingSvrID = ((int)loginData["data"]["mappingSvrID"]) != 0 ? true : false;
                    if (GameCenter.loginMng.MappingSvrID == true)
                        GameCenter.loginMng.Login_ID = ((int)loginData["data"]["mappingSvrID"]);
                }
                else
                {
                    GameCenter.loginMng.Login_ID = (int)loginData["data"]["svrID"];
                    GameCenter.loginMng.LoginServerName = (string)loginData["data"]["name"];
                    GameCenter.loginMng.Quaue_IP = (string)loginData["data"]["ip"];
                    GameCenter.loginMng.Quaue_port = int.Parse((string)loginData["data"]["port"]);
                    // Only development builds save the typed name and password back into loginMng.
                    GameCenter.loginMng.Login_Name = passNameTextField.value;
                    GameCenter.loginMng.Login_Word = passWordTextField.value;
                    GameCenter.loginMng.MappingSvrID = ((int)loginData["data"]["mappingSvrID"]) != 0 ? true : false;
                    if (GameCenter.loginMng.MappingSvrID == true)
                        GameCenter.loginMng.Login_ID = ((int)loginData["data"]["mappingSvrID"]);
                }
            }
            else
            {
                Debug.LogError("服务器反馈的登陆信息不正确，请找运营或者李华确认");
            }
            // On state 1 the code goes on to log in even when "data" was null. Connecting to the
            // queue server leaves the login to OnConnectStateChange.
            if (GameCenter.instance.IsConnected)
            {
                GameCenter.loginMng.C2S_Login();
            }
            else
            {
                isStartConnect = true;
                startConnectTime = Time.time;
                GameCenter.loginMng.C2S_ConectQueueServer(GameCenter.loginMng.Quaue_IP, GameCenter.loginMng.Quaue_port);
            }
        }
        else
        {
            // Maintenance shows message 348. The other failures show message 349 with codes 1001
            // to 1005, and any state not listed shows nothing.
            switch ((LoginBackType)(int)loginData["state"])
            {
                case LoginBackType.MAINTAIN:
                    GameCenter.messageMng.AddClientMsg(348);
                    break;
                case LoginBackType.SIGNERROR:
                    GameCenter.messageMng.AddClientMsg(349, "1001");
                    break;
                case LoginBackType.MISSING:
                    GameCenter.messageMng.AddClientMsg(349, "1002");
                    break;
                case LoginBackType.NOSERVERID:
                    GameCenter.messageMng.AddClientMsg(349, "1003");
                    break;
                case LoginBackType.EDITIONERROR:
                    GameCenter.messageMng.AddClientMsg(349, "1004");
                    break;
                case LoginBackType.WHITENOTFOUND:
                    GameCenter.messageMng.AddClientMsg(349, "1005");
                    break;
            }
        }
    }

    protected void SetBase()
    {
    }

    //刷新服务器
    void RefreshServer(string wwwText)
    {
        // The list is cleared first; for empty text SetLastAndIntServer is not called, so the
        // shown items stay as they were.
        serverChoiceList.Clear();
        if (wwwText != string.Empty && wwwText != null)
        {
            JsonData serverData = JsonMapper.ToObject(wwwText);
            if (serverData != null && wwwText.Contains("state"))
            {
                if ((int)serverData["state"] == 1)
                {
                    // The introduced and last-login blocks overwrite the fields only when present;
                    // otherwise the earlier values remain.
                    if (serverData["data"]["introduced"] != null)
                    {
                        introduceServerID = (int)serverData["data"]["introduced"]["svrid"];
                        introduceServerName = (string)serverData["data"]["introduced"]["svrname"];
                        introduceServerIP = (string)serverData["data"]["introduced"]["ip"];
                        introduceServerPort = (string)serverData["data"]["introduced"]["port"];
                    }
                    if (serverData["data"]["lastlogin"] != null)
                    {
                        lastID = (int)serverData["data"]["lastlogin"]["svrid"];
                        lastName = (string)serverData["data"]["lastlogin"]["svrname"];
                        lastIP = (string)serverData["data"]["lastlogin"]["ip"];
                        lastPort = (string)serverData["data"]["lastlogin"]["port"];
                        lastStatus = (int)serverData["data"]["lastlogin"]["status"];
                    }
                    if (serverData["data"]["page"] != null)
                    {
                        curPage = (int)serverData["data"]["page"]["pageNumber"];
                        // Ceiling division: total 23 and pageSize 10 give 23 / 10 + 1 = 3 pages,
                        // while total 20 gives exactly 2.
                        if ((int)serverData["data"]["page"]["total"] % (int)serverData["data"]["page"]["pageSize"] != 0)
                        {
                            totalPage = (int)serverData["data"]["page"]["total"] / (int)serverData["data"]["page"]["pageSize"] + 1;
                        }
                        else
                        {
                            totalPage = (int)serverData["data"]["page"]["total"] / (int)serverData["data"]["page"]["pageSize"];
                        }
                    }
                    // serverList holds only the rows of the current page.
                    for (int i = 0; i < serverData["data"]["serverList"].Count; i++)
                    {
                        ServerChoiceData data = new ServerChoiceData();
                        data.serverID = (int)serverData["data"]["serverList"][i]["svrid"];
                        data.serverName = (string)serverData["data"]["serverList"][i]["svrname"];
                        data.serverStatus = (SeverStatusType)((int)serverData["data"]["serverList"][i]["status"]);
                        data.serverIP = (string)serverData["data"]["serverList"][i]["ip"];
                        data.serverPort = (string)serverData["data"]["serverList"][i]["port"];
                        serverChoiceList.Add(data);
                    }
                }
                else
                {
                    Debug.Log("服务器验证失败或正在维护");
                }
                // This also runs when state is not 1, but the list is then empty, so nothing
                // changes.
                SetLastAndIntServer();
            }
        }

    }
    //设置上次选择的服务器内容
    void SetLastAndIntServer()
    {
        // With an empty list neither the selection nor the items are touched.
        if (serverChoiceList.Count != 0)
        {
            // The last-login server is used only if every field is set; a status of 0 counts as
            // missing, and the introduced server is used instead.
            if (lastID != 0 && lastIP != "" && lastName != "" && lastPort != "" && lastStatus != 0)
            {
                curSelectServerLab.text = "[b]" + lastName;
                statusLab.text = "[b](" + ConfigMng.Instance.GetParaRef(831).des + ")";
                selectIP = lastIP;
                selectID = lastID;
                selectedName = lastName;
                selectedPort = lastPort;
                ServerChoiceData lastData = new ServerChoiceData(lastID, lastName, (SeverStatusType)lastStatus, lastIP, lastPort);
                lastServerItem.SetData(lastData, SelectServer);
                lastServerItem.gameObject.SetActive(true);
            }
            else
            {
                lastServerItem.gameObject.SetActive(false);
                curSelectServerLab.text = "[b]" + introduceServerName;
                statusLab.text = "[b](" + ConfigMng.Instance.GetParaRef(833).des + ")";
                selectID = introduceServerID;
                selectIP = introduceServerIP;
                selectedPort = introduceServerPort;
                selectedName = introduceServerName;
            }

            // The introduced row is always refreshed and shown with the Introduce status,
            // whichever default was chosen.
            ServerChoiceData introduceData = new ServerChoiceData(introduceServerID, introduceServerName, SeverStatusType.Introduce, introduceServerIP, introduceServerPort);
            introduceServerItem.SetData(introduceData, SelectServer);
            FillInfo();
        }
    }

    private JsonData TryParseJson(string _text)
    {
        // Only JsonException is caught; empty text also gives null.
        if (string.IsNullOrEmpty(_text)) return null;
        try { return JsonMapper.ToObject(_text); }
        catch (JsonException) { return null; }
    }

    protected string StrToMD5(string _str)
    {
        // The input is trimmed, then encoded with the platform default encoding before hashing.
        byte[] data = Encoding.Default.GetBytes(_str.Trim());
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] md5Data = md5.ComputeHash(data);
        string strMd5 = string.Empty;
        for (int i = 0; i < md5Data.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, for example 0x0A gives "0a", so the
            // 16-byte hash yields 32 characters.
            strMd5 += md5Data[i].ToString("x2");
        }
        return strMd5.ToLower();
    }

    void FillInfo()
    {
        // Hides every pooled item first, so only the items for the current data are shown again.
        HideItems();
        ShowServer();
        ShowPage();
        if (clickAsk)
        {
            choiceObj.SetActive(true);
            if (serverPageItems.ContainsKey(totalPage))
            {
                // Highlights the last page's toggle to match the page OpenServerChoice requested.
                UIToggle toggle = serverPageItems[totalPage].GetComponent<UIToggle>();
                if (toggle != null)
                {
                    toggle.value = true;
                }
            }
            clickAsk = false;
        }
    }

    void ShowServer()
    {
        for (int i = 0; i < serverChoiceList.Count; i++)
        {
            // Creates a row under serverFather only for a new index and otherwise rebinds the
            // existing row; Reposition then re-lays out the active rows.
            if (!serverChoiceItems.ContainsKey(i))
            {
                ServerChoiceItem item = ServerChoiceItem.CreateNew(serverFather.transform);
                item.SetData(serverChoiceList[i], SelectServer);
                serverChoiceItems[i] = item;
            }
            else
            {
                serverChoiceItems[i].SetData(serverChoiceList[i], SelectServer);
            }
            serverChoiceItems[i].gameObject.SetActive(true);
        }
        if (serverFather != null)
        {
            serverFather.Reposition();
        }
    }

    void ShowPage()
    {
        // Walks from totalPage down to 1; for example totalPage 3 creates or rebinds buttons 3, 2,
        // 1 in that order.
        for (int i = totalPage; i > 0; i--)
        {
            if (!serverPageItems.ContainsKey(i))
            {
                ServerPageItem item = ServerPageItem.CreateNew(pageFather.transform);
                item.SetData(i, SelectPage);
                serverPageItems[i] = item;
            }
            else
            {
                serverPageItems[i].SetData(i, SelectPage);
            }
            serverPageItems[i].gameObject.SetActive(true);
        }
        if (pageFather != null)
        {
            pageFather.Reposition();
        }
    }

    void SelectServer(ServerChoiceData _data)
    {
        // Row click applies at once: ClickSure updates the labels and selection and closes the
        // chooser.
        curSelectData = _data;
        ClickSure();
    }
    void SelectPage(int _page)
    {
        if (_page == this.whichPage)
        {
            return;
        }
        this.whichPage = _page;
        // 通知服务器，请求改页的数据
        GameCenter.loginMng.CurServerPage = _page;
        this.LoginStage.GetServerInfo(_page);
    }

    void HideItems()
    {
        foreach (int index in serverChoiceItems.Keys)
        {
            if (serverChoiceItems[index] != null)
            {
                serverChoiceItems[index].gameObject.SetActive(false);
            }
        }
        // Indexes pages by Count down to 1, which works because ShowPage keys them 1 to totalPage
        // with no gaps.
        for (int i = serverPageItems.Count; i > 0; i--)
        {
            if (serverPageItems[i] != null)
            {
                serverPageItems[i].gameObject.SetActive(false);
            }
        }
    }

    #region 选择服务器
    //关闭服务器选择页面
    public void ClickClose()
    {
        // Closes the chooser without changing the selection.
        choiceObj.SetActive(false);
    }

    //点击确认按钮
    protected void ClickSure()
    {
        if (curSelectData != null)
        {
            int _paraID = 0;
            // Empty uses 829, Busy 830, Full/New/Introduce 831, Maintain/Close 832; any other
            // status leaves 0.
            switch (curSelectData.serverStatus)
            {
                case SeverStatusType.Empty:
                    _paraID = 829;
                    break;
                case SeverStatusType.Busy:
                    _paraID = 830;
                    break;
                case SeverStatusType.Full:
                case SeverStatusType.New:
                case SeverStatusType.Introduce:
                    _paraID = 831;
                    break;
                case SeverStatusType.Maintain:
                case SeverStatusType.Close:
                    _paraID = 832;
                    break;
            }
            ParaConfigRef para = ConfigMng.Instance.GetParaRef(_paraID);
            statusLab.text = "[b](" + para.des + ")";
            curSelectServerLab.text = "[b]" + curSelectData.serverName;
            selectID = curSelectData.serverID;
            selectIP = curSelectData.serverIP;
            selectedPort = curSelectData.serverPort;
            selectedName = curSelectData.serverName;
        }
        // The chooser closes even when nothing was selected.
        choiceObj.SetActive(false);
    }
    #endregion


    protected void OnConnectStateChange(bool _isConnect)
    {
        // The argument is ignored. Login is sent only when connected to a game server, so a
        // queue-server connection alone does not log in.
        if (GameCenter.instance.IsConnected && GameCenter.loginMng.CurConnectServerType == NetMsgMng.ConnectServerType.GAME_SERVER)
        {
            GameCenter.loginMng.C2S_Login();
        }
    }

    protected void PreloadModel()
    {
        // Skips preloading once create-player info exists.
        if (GameCenter.loginMng.createPlayerInfoDic.Count > 0)
        {
            return;
        }
        StartCoroutine(CouPreloadModel());
    }

    protected IEnumerator CouPreloadModel()
    {
        // Waits one fixed update at a time until the config has no pending loads, then checks the
        // count again before building the info.
        while (ConfigMng.Instance.Pendings > 0)
        {
            yield return new WaitForFixedUpdate();
        }
        if (GameCenter.loginMng.createPlayerInfoDic.Count == 0)
        {
            GameCenter.loginMng.InitCreatePlayerInfo();
            foreach (PlayerBaseInfo baseInfo in GameCenter.loginMng.createPlayerInfoDic.Values)
            {
                // Each create-player ability is built at level 1, and only its first process
                // effect is requested, with an empty callback.
                AbilityInstance abilityInstance = new AbilityInstance(baseInfo.CreateAbilityID, 1, null, null);
                if (abilityInstance != null)
                {
                    string effectName = abilityInstance.ProcessEffectList.Count > 0 ? abilityInstance.ProcessEffectList[0] : string.Empty;
                    if (!string.IsNullOrEmpty(effectName))
                    {
                        AssetMng.GetEeffctAssetObject(effectName, x =>
                        {
                        });
                    }
                }
            }
        }
    }
}
