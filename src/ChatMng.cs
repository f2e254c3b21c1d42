using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ChatMng
{
    public Dictionary<int, List<ChatInfo>> chatInfoDic = new Dictionary<int, List<ChatInfo>>();
    public Dictionary<int, List<ChatInfo>> playerInfoDic = new Dictionary<int, List<ChatInfo>>();
    public Dictionary<ChatInfo.Type, int> chatNumDic = new  Dictionary<ChatInfo.Type, int>();
    public Dictionary<ChatInfo.ChatHornType, List<ChatInfo>> hornDic = new Dictionary<ChatInfo.ChatHornType, List<ChatInfo>>();
    public List<ChatInfo> selfContentList = new List<ChatInfo>();
    protected List<ChatInfo> voiceList = new List<ChatInfo>();
    protected int maxChatTipNum = 50;
    //聊天冷却倒计时(文字，喇叭)
    public int curColdTime = 0;
    public int curHornColdTime = 0;

    public Action<ChatInfo> ChatInfoEvent;
    public Action<ChatInfo> ChatInfoOutEvent;
    public Action SendChatContentEvent;
    protected bool sendEquipSelf = false;
    public int curTeamColdTime = 0;
    protected ChatInfo.Type curChatType = ChatInfo.Type.None;
    public Action<int> SelectChatTypeEvent;
    protected bool isSelectByAnotherFun = false;
    public Action<string> PrivateChatEvent;
    public Action<ChatInfo> SelectPlayerEvent;
    public Action ChatNumChangeEvent;
    public Action<ChatInfo.ChatHornType> AfterDeleteOneHornInfoEvent;//关闭Popup继续弹出经验广播
    public Action<ChatInfo.ChatHornType> SendOneHornInfoEvent;//开启Popup轮训执行
    protected bool IsInSystemBoardLoop = false, IsInPlayerBorardLoop = false;
    protected bool isMoveFinger = false, isRcordingVoice = false;
    public Action VoiceTestEvent;
    protected bool isAutoPlayingVoice = false, isAutoPlayVoice = false, interruptVoiceSelfPlaying = false;
    protected int touchFingerNum = 0;

    public static ChatMng CreateNew()
    {
        if (GameCenter.chatMng == null)
        {
            ChatMng mng = new ChatMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.chatMng.UnRegist();
            GameCenter.chatMng.Init();
            return GameCenter.chatMng;
        }
    }

    protected void Init()
    {
        chatInfoDic.Clear();
        playerInfoDic.Clear();
        chatNumDic.Clear();
        isMoveFinger = false;
        touchFingerNum = 0;
        ClearVoiceCach();
        MsgHander.Regist(53768, S2C_RecieveChatContent);
    }

    protected void UnRegist()
    {
        hornDic.Clear();
        //喇叭
        MsgHander.UnRegist(53768, S2C_RecieveChatContent);
    }

    //接收服务器传来的聊天数据
    protected void S2C_RecieveChatContent(Pt _pt)
    {
        pt_chat_d208 info = _pt as pt_chat_d208;
        ChatInfo chatInfo = new ChatInfo(info);
        if (GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(chatInfo.senderID)) return;
        if(!info.content[0].Equals("416") && !info.content[0].Equals("242"))
        {
            UpdateChatContent(chatInfo);
            UpdateChatPlayer(chatInfo);
        }
        if (sendEquipSelf && chatInfo.isContinEquipment)
        {
            GameCenter.messageMng.AddClientMsg("发送装备成功", true);
            sendEquipSelf = false;
        }

        if (curChatType != ChatInfo.Type.All)
        {
            if (chatInfo.chatTypeID != (int)curChatType)
            {
                SetchatNumDic((ChatInfo.Type)chatInfo.chatTypeID, 1);
            }
            //有聊天传来则为未读
            if (chatInfo.chatTypeID != (int)ChatInfo.Type.All)
            {
                SetchatNumDic(ChatInfo.Type.All, 1);
            }
        }
        else
        {
            SetchatNumDic(ChatInfo.Type.World, 1);
        }

        //处理喇叭
        if (chatInfo.chatTypeID == (int)ChatInfo.Type.Horn)
        {
            OpenHornWnd(chatInfo);
        }
        if (!info.content[0].Equals("416") && !info.content[0].Equals("242"))
        {
            if (ChatInfoEvent != null)
            {
                if ((chatInfo.chatTypeID == (int)curChatType) || curChatType == ChatInfo.Type.All)
                {
                    ChatInfoEvent(chatInfo);
                }
            }
            if (ChatInfoOutEvent != null)
            {
                ChatInfoOutEvent(chatInfo);
            }
        }
    }
    //聊天数据存储
    protected void UpdateChatContent(ChatInfo _info)
    {
        if (_info != null)
        {
            if (_info.chatTypeID != (int)ChatInfo.Type.All)  //All
            {
                if (!chatInfoDic.ContainsKey(_info.chatTypeID))
                {
                    chatInfoDic[_info.chatTypeID] = new List<ChatInfo>();
                    UpdateChatinfoDicNumLimit(_info, _info.chatTypeID);
                }
                else
                {
                    UpdateChatinfoDicNumLimit(_info, _info.chatTypeID);
                }
            }
            //All
            if (!chatInfoDic.ContainsKey((int)ChatInfo.Type.All))
            {
                chatInfoDic[(int)ChatInfo.Type.All] = new List<ChatInfo>();
                UpdateChatinfoDicNumLimit(_info, (int)ChatInfo.Type.All);
            }
            else
            {
                UpdateChatinfoDicNumLimit(_info, (int)ChatInfo.Type.All);
            }
        }
    }
    //是否支持自动播放此类型语音
    protected bool CurVoiceIsSelfPlay(ChatInfo.Type _type)
    {
        bool isSelfPlay = false;
        isSelfPlay = GetChatTypeVoiceSelfPlaying(_type);
        return isSelfPlay;
    }
    protected void UpdateChatinfoDicNumLimit(ChatInfo _info, int _type)
    {
        if (chatInfoDic[_type].Count < 50)
        {
            chatInfoDic[_type].Add(_info);
        }
        else
        {
            chatInfoDic[_type].RemoveAt(0);
            chatInfoDic[_type].Add(_info);
        }
        if (_type != (int)ChatInfo.Type.All && _info.isContinVoice)
        {
            AddOneVoiceInfo(_info);
        }
    }

    //玩家聊天数据存储
    protected void UpdateChatPlayer(ChatInfo _info)
    {
        string mainPlayerName = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
        if (String.Equals(_info.senderName, mainPlayerName) || _info.HornType ==  ChatInfo.ChatHornType.SystemHorn)
        {
            return;
        }
        if (_info != null)
        {
            if (!playerInfoDic.ContainsKey(_info.chatTypeID))
            {
                playerInfoDic[_info.chatTypeID] = new List<ChatInfo>();
                playerInfoDic[_info.chatTypeID].Add(_info);
            }
            else
            {
                ChatInfo chatInfo = playerInfoDic[_info.chatTypeID].Find((temp) =>
                {
                    return String.Equals(temp.senderName, _info.senderName);
                });
                if (chatInfo == null)
                {
                    playerInfoDic[_info.chatTypeID].Add(_info);
                }else
                {
                    playerInfoDic[_info.chatTypeID].Remove(chatInfo);
                    playerInfoDic[_info.chatTypeID].Add(_info);
                }

            }
            playerInfoDic[_info.chatTypeID].Sort(Sort);
        }
    }
    protected ChatInfo test(string _content, int _typeID)
    {
        return null;
    }

    //发出聊天内容
    public bool SendChatContent(string _content, int _typeID, string _receiveName)
    {
        if (_content == "whoisyourdaddy" || _content == "whosyou0rdaddy")
        {
            GameCenter.uIMng.SwitchToUI(GUIType.DEVOLOPERNAMES, GUIType.NONE);
            return false;
        }
        string txtWorld = BadWordChecker.CheckBadWord(_content);
        Debug.LogWarning("1:" + txtWorld);
        _content = txtWorld;
        Debug.LogWarning("22:" + _content);

        ChatInfo info = new ChatInfo(_typeID, _content, _receiveName);
        if (!info.ContentIsLegal)
        {
            return false;
        }
        C2S_SendChatContent(info);
        return true;
    }
    public void SendHorn(string _content, int _typeID, string _receiveName)
    {
        if (BadWordChecker.checkBadWord(_content) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        if (_typeID== (int)ChatInfo.Type.Horn)
        {
            int vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            bool yell = ConfigMng.Instance.GetVipRef(vipLv).yell;
            string[] desStr = new string[] { VipJuge().ToString()};
            if (!yell)
            {
                GameCenter.messageMng.AddClientMsg(205, desStr);
                return;
            }
            ChatInfo info = new ChatInfo(_typeID, _content, _receiveName);
            if (!info.ContentIsLegal)
            {
                return;
            }
            int hornID = 5006;
            int count = GameCenter.inventoryMng.GetNumberByType(hornID);
            if (count < 1)
            {

                EquipmentInfo equipInfo = new EquipmentInfo(hornID, 1, EquipmentBelongTo.PREVIEW);
                Action _buyOK = () => { C2S_SendChatContent(info); };
                GameCenter.messageMng.OpenQuickBuyUI(equipInfo,_buyOK);
            }
            else
            {
                C2S_SendChatContent(info);
            }

        }

    }
    protected int VipJuge()
    {
        int result = 1;

        return result;
    }
    public void C2S_SendChatContent(ChatInfo _info)
    {
        if (_info.chatContent == "whoisyourdaddy" || _info.chatContent == "whosyourdaddy")
        {
            GameCenter.uIMng.SwitchToUI(GUIType.DEVOLOPERNAMES, GUIType.NONE);
            return;
        }
        if (_info == null)
        {
            Debug.Log("数据出错");
        }
        if (SendChatContentEvent != null)
        {
            SendChatContentEvent();
        }
        pt_req_chat_d209 pt = new pt_req_chat_d209();
        pt.rec_name = _info.receiveName;
        pt.chanle = (uint)_info.chatTypeID;
        pt.content = _info.chatContent;
        NetMsgMng.SendMsg(pt);
    }


    //发送装备
    public void C2S_SendEquipment(EquipmentInfo _info)
    {
        string _content = "[{0},{1},{2}]";
        _content = string.Format(_content, "0", _info.InstanceID, _info.EID);
        if (!SendChatContent(_content, (int)ChatInfo.Type.World, string.Empty))
        {
            return;
        }
        sendEquipSelf = true;
    }
    public void SendEquipmentinfo(EquipmentInfo _info)
    {
        string _content = "[{0},{1},{2}]";
        _content = string.Format(_content, "0", _info.InstanceID, _info.EID);
        if (BadWordChecker.checkBadWord(_content) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        ChatInfo info = new ChatInfo((int)ChatInfo.Type.Equip, _content, string.Empty);
        if (!info.ContentIsLegal)
        {
            return;
        }
        info = new ChatInfo(info, _info.StackCurCount);

        UpdateChatContent(info);
        if (info.chatTypeID != (int)ChatInfo.Type.All)
        {
            SetchatNumDic(ChatInfo.Type.All, 1);
        }

        if (ChatInfoEvent != null)
        {
            if ((info.chatTypeID == (int)curChatType) || curChatType == ChatInfo.Type.All)
            {
                ChatInfoEvent(info);
            }
        }
        if (ChatInfoOutEvent != null)
        {
            ChatInfoOutEvent(info);
        }
    }

    //发送语音
    public void C2S_SendVoice(string _voiceText, string _voiceUrlPath, ChatInfo.Type _type,string _revieveName)
    {
        string _conent = "[{0},{1},{2}]";
        _conent = string.Format(_conent, "1", _voiceText, _voiceUrlPath);
        if (_type == ChatInfo.Type.Private)
        {
            if(!SendChatContent(_conent, (int)_type, _revieveName))
            {
                return;
            }
        }
        else
        {
            if(!SendChatContent(_conent, (int)_type, string.Empty))
            {
                return;
            }
        }
    }

    //发布广播
    public void SetCurTeamColdTime(int _operator)
    {
        if (_operator == 1)
        {
            curTeamColdTime = 10 + (int)Time.time;
        }
        else
        {
            curTeamColdTime = 0;
        }
    }

    public void C2S_SendTeamMng(string _teamName, string _lvLimit, string _forceLimit, string _peopleCountLimit)
    {
        string _content = "[{0},{1},{2}]";
        string _teamContent = "<{0}|{1}|{2}>";
        _teamContent = string.Format(_teamContent, _lvLimit, _forceLimit, _peopleCountLimit);
        _content = string.Format(_content, "2", _teamName, _teamContent);
        if (!SendChatContent(_content, (int)ChatInfo.Type.Team, string.Empty))
        {
            return;
        }
    }
    public ChatInfo.Type CurChatType
    {
        get
        {
            return curChatType;
        }
    }
    public void InitChatType()
    {
        curChatType = ChatInfo.Type.None;
    }
    public void SelectChatType(int _type)
    {
        curChatType = (ChatInfo.Type)_type;
        SetchatNumDic((ChatInfo.Type)_type, 2);
        if (SelectChatTypeEvent != null)
        {
            SelectChatTypeEvent(_type);
        }
    }
    public bool IsSelectByAnotherFun
    {
        get
        {
            return isSelectByAnotherFun;
        }
    }
    public void InitCloseWnd()
    {
        isSelectByAnotherFun = false;
        curChatType = ChatInfo.Type.World;
    }
    public void SetisSelectByAnotherFun()
    {
        isSelectByAnotherFun = false;
    }
    public void SelectChatTypeByAnotherFun(ChatInfo.Type _type, string _privateName = "")
    {
        isSelectByAnotherFun = true;

        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.CHAT, GUIType.NONE);
        SelectChatType((int)_type);
        if(_type == ChatInfo.Type.Private)
        {
            PrivateChat(_privateName);
        }


    }

    public void PrivateChat(string _name)
    {
        curChatType = ChatInfo.Type.Private;
        if (PrivateChatEvent != null)
        {
            PrivateChatEvent(_name);
        }
    }

    public void SelectPlayer(ChatInfo _info)
    {
        if (SelectPlayerEvent != null && _info != null)
        {
            SelectPlayerEvent(_info);
        }
    }
    public List<ChatInfo> GetInfoList(int _type)
    {
        if (chatInfoDic.ContainsKey(_type))
        {
            return chatInfoDic[_type];
        }
        else
        {
            return new List<ChatInfo>();
        }
    }
    public List<ChatInfo> GetPlayerInfoList(int _type)
    {
        if (_type == (int)ChatInfo.Type.System)
        {
            return new List<ChatInfo>();
        }
        if (playerInfoDic.ContainsKey(_type))
        {
            return playerInfoDic[_type];
        }
        else
        {
            return new List<ChatInfo>();
        }
    }
    public int GetChatNumIsNotRead(ChatInfo.Type _type)
    {
        if (chatNumDic.ContainsKey(_type))
        {
            return chatNumDic[_type];
        }
        return 0;
    }
    public string ChatType(int _type,int _hornType = 2)
    {
        switch ((ChatInfo.Type)_type)
        {
            case ChatInfo.Type.World:
                return ConfigMng.Instance.GetParaRef(707).des;
            case ChatInfo.Type.Team:
                return ConfigMng.Instance.GetParaRef(710).des;
            case ChatInfo.Type.Camp:
                return ConfigMng.Instance.GetParaRef(708).des;
            case ChatInfo.Type.Guild:
                return ConfigMng.Instance.GetParaRef(709).des;
            case ChatInfo.Type.Private:
                return ConfigMng.Instance.GetParaRef(711).des;
            case ChatInfo.Type.Horn:
                if (_hornType == (int)ChatInfo.ChatHornType.SystemHorn) { return ConfigMng.Instance.GetParaRef(713).des; }
                if (_hornType == (int)ChatInfo.ChatHornType.PlayerHorn) { return ConfigMng.Instance.GetParaRef(712).des; }
                return ConfigMng.Instance.GetParaRef(712).des;
            case ChatInfo.Type.System:
                return ConfigMng.Instance.GetParaRef(713).des;
            case ChatInfo.Type.All:
                return ConfigMng.Instance.GetParaRef(854).des;
            case ChatInfo.Type.PrivateSystem:
                return ConfigMng.Instance.GetParaRef(713).des;
            case ChatInfo.Type.ReleaseTeam:
                return "发布组队";
            case ChatInfo.Type.Current:
                return ConfigMng.Instance.GetParaRef(716).des;
            default:
                return ConfigMng.Instance.GetParaRef(707).des;
        }
    }

    protected int Sort(ChatInfo _e1, ChatInfo _e2)
    {
        if (_e1.receiveTime - _e2.receiveTime < 0)
        {
            return -1;
        }
        else if (_e1.receiveTime - _e2.receiveTime > 0)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    protected void SetchatNumDic(ChatInfo.Type _type, int _operaterType)
    {
        if (!chatNumDic.ContainsKey(_type))
        {
            chatNumDic.Add(_type, 0);
        }
        if (_operaterType == 1)
        {
            chatNumDic[_type]++;
        }
        else if (_operaterType == 2)
        {
            chatNumDic[_type] = 0;
            if(_type == ChatInfo.Type.All)
            {
                chatNumDic[ChatInfo.Type.System] = 0;
                chatNumDic[ChatInfo.Type.PrivateSystem] = 0;
            }
        }
        if (ChatNumChangeEvent != null)
        {
            ChatNumChangeEvent();
        }
    }
    public void DeleteOneHornInfo(ChatInfo.ChatHornType _type)
    {
        List<ChatInfo> chatInfoList = new List<ChatInfo>();
        if (hornDic.ContainsKey(_type))
        {
            chatInfoList = hornDic[_type];
        }
        if (chatInfoList.Count > 0)
        {
            hornDic[_type].Remove(hornDic[_type][0]);
            DeleteHornListChat();
            if (AfterDeleteOneHornInfoEvent != null)
            {
                AfterDeleteOneHornInfoEvent(_type);
            }
        }
        else
        {
            int chatCount = HornDicChatCount();
            if (chatCount <= 0)
            {
                GameCenter.uIMng.ReleaseGUI(GUIType.CHATHORN);
            }
        }
    }
    public void Test()
    {
        ChatInfo info = new ChatInfo();
        OpenHornWnd(info);
    }
    protected void OpenHornWnd(ChatInfo _info)
    {
        if (_info != null)
        {
            HornDicAddItem(_info);
        }
        int chatCount = HornDicChatCount();
        if (chatCount > 0)
        {
            GameCenter.uIMng.GenGUI(GUIType.CHATHORN, true, SubGUIType.NONE);
        }
        AddHornListChat(_info);

    }
    protected void HornDicAddItem(ChatInfo _info)
    {
        if (!hornDic.ContainsKey(_info.HornType))
        {
            hornDic[_info.HornType] = new List<ChatInfo>();
        }
        hornDic[_info.HornType].Add(_info);
    }
    protected int HornDicChatCount()
    {
        int count = 0;
        foreach (List<ChatInfo> list in hornDic.Values)
        {
            count += list.Count;
        }
        return count;
    }
    protected void AddHornListChat(ChatInfo _info)
    {
        //计算是否仍有后续出现的喇叭,开启后续自动事件
        if (hornDic.ContainsKey(ChatInfo.ChatHornType.PlayerHorn) && hornDic[ChatInfo.ChatHornType.PlayerHorn].Count > 0 && !IsInPlayerBorardLoop)
        {
            IsInPlayerBorardLoop = true;
            if (SendOneHornInfoEvent != null)
            {
                SendOneHornInfoEvent(ChatInfo.ChatHornType.PlayerHorn);
            }
        }
        if (hornDic.ContainsKey(ChatInfo.ChatHornType.SystemHorn) && hornDic[ChatInfo.ChatHornType.SystemHorn].Count > 0 && !IsInSystemBoardLoop)
        {
            IsInSystemBoardLoop = true;
            if (SendOneHornInfoEvent != null)
            {
                SendOneHornInfoEvent(ChatInfo.ChatHornType.SystemHorn);
            }
        }
    }
    protected void DeleteHornListChat()
    {
        if(hornDic.ContainsKey(ChatInfo.ChatHornType.PlayerHorn) && hornDic[ChatInfo.ChatHornType.PlayerHorn].Count <= 0)
        {
            IsInPlayerBorardLoop = false;
        }
        if (hornDic.ContainsKey(ChatInfo.ChatHornType.SystemHorn) && hornDic[ChatInfo.ChatHornType.SystemHorn].Count <= 0)
        {
            IsInSystemBoardLoop = false;
        }
    }
    public string Operater(ChatInfo _info, Action _callBack)
    {
        return string.Empty;
    }
    protected int ChatColdTime(int _type)
    {
        return _type == (int)ChatInfo.Type.Horn ?  0 : 10;
    }
    //设置冷却时间（发送）
    public void SetRemainColdTime(int _type, int _operator)
    {
        if (_operator == 1)
        {
            curColdTime = ChatColdTime(_type) + (int)Time.time;
        }
        else
        {
            curColdTime = 0;
        }
    }
    public void SetHornRemainColdTime(int _type, int _operator)
    {
        if (_operator == 1)
        {
            curHornColdTime = ChatColdTime(_type) + (int)Time.time;
        }
        else
        {
            curHornColdTime = 0;
        }
    }

    #region 处理网络获取的语音数据
    public void VoiceRecord(bool _isPress, ChatInfo.Type _type, string _recieveName)
    {
        int cd = GameCenter.chatMng.curHornColdTime - (int)Time.time;
        if (cd > 0)
        {
            GameCenter.messageMng.AddClientMsg(343);
            return;
        }
        SetHornRemainColdTime((int)_type, 0);

        if (isMoveFinger)
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.RECORDVOICE);
            SetFingerMove(false);
            SetIsRcordingVoice(false);
            GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
            InterruptVoiceSelfPlaying = false;
            return;
        }
        if (_isPress)
        {
            GameCenter.soundMng.SetCurAllVoiceValue(0f, false);
            TouchFingerNum = Input.touchCount;
            SetIsRcordingVoice(true);
            GameCenter.uIMng.GenGUI(GUIType.RECORDVOICE, true);
            InterruptVoiceSelfPlaying = true;
            YvVoiceSdk.YvVoiceRecordVoice();
        }
        else
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.RECORDVOICE);
            SetHornRemainColdTime((int)_type, 1);
            InterruptVoiceSelfPlaying = false;
            if (isRcordingVoice)
            {
                GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
            }
            SetIsRcordingVoice(false);
            YvVoiceSdk.YvVoiceStopRecordVoice((data1, data2) =>
            {
                GameCenter.chatMng.C2S_SendVoice(data1, data2, _type, _recieveName);
                GameCenter.messageMng.AddClientMsg(342);
            }
           );
        }
    }
    public void SetFingerMove(bool _state)
    {
        isMoveFinger = _state;
    }
    public void SetIsRcordingVoice(bool _flag)
    {
        isRcordingVoice = _flag;
    }
    public void SuddenlyStopRecordVoice()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.RECORDVOICE);
        InterruptVoiceSelfPlaying = false;
        if (isRcordingVoice)
        {
            SetIsRcordingVoice(false);
            GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
        }
    }
    protected void AddOneVoiceInfo(ChatInfo _info)
    {
        if (CurVoiceIsSelfPlay((ChatInfo.Type)_info.chatTypeID) && IsAutoPlayVoice)
        {
            voiceList.Add(_info);
        }

        if (!IsAutoPlayingVoice)
        {
            IsAutoPlayingVoice = true;
            SlefPlayVoice();
        }
    }
    public void VoiceTest()
    {
        if (voiceList.Count > 0)
        {
            voiceList.RemoveAt(0);
        }
        SlefPlayVoice();
    }
    protected void SlefPlayVoice()
    {
        if (IsAutoPlayVoice && !InterruptVoiceSelfPlaying)
        {
            if (voiceList.Count > 0)
            {
                string url = voiceList[0].VoiceUrlPath;
                GameCenter.soundMng.SetCurAllVoiceValue(0f, false);
                YvVoiceSdk.YvVoicePlayVoiceCallBack(url, () =>
                {
                    if (voiceList.Count > 0)
                    {
                        voiceList.RemoveAt(0);
                    }
                    SlefPlayVoice();
                });
            }
            else
            {
                GameCenter.soundMng.SetCurAllVoiceValueAlongSystemSetting(1f, false);
                IsAutoPlayingVoice = false;
            }
        }
        else
        {
            IsAutoPlayingVoice = false;
        }
    }
    public bool IsAutoPlayingVoice
    {
        get { return isAutoPlayingVoice; }
        protected set
        {
            isAutoPlayingVoice = value;
        }
    }
    public bool IsAutoPlayVoice
    {
        get {        
            if (!YvVoiceSdk.IsWifiNetWork())
                return false;
            if (PlayerPrefs.HasKey("isAutoPlayVoice"))
                return PlayerPrefs.GetInt("isAutoPlayVoice") == 1;
            PlayerPrefs.SetInt("isAutoPlayVoice", 1);
            return PlayerPrefs.GetInt("isAutoPlayVoice") == 1; }
        set
        {
            isAutoPlayVoice = value;
            PlayerPrefs.SetInt("isAutoPlayVoice", isAutoPlayVoice ? 1 : 0);
            if (!isAutoPlayVoice)
            {
                IsAutoPlayingVoice = false;
                voiceList.Clear();
            }
        }
    }
    public bool InterruptVoiceSelfPlaying
    {
        get { return interruptVoiceSelfPlaying; }
        set { interruptVoiceSelfPlaying = value;
            if (interruptVoiceSelfPlaying) { voiceList.Clear(); }
        }
    }
    public void SetChatTypeVoiceSelfPlaying(ChatInfo.Type _type,bool _isSelect)
    {
        string str = _type.ToString();
        PlayerPrefs.SetInt(str, _isSelect ? 1 : 0);
        if (!_isSelect)
        {
            ClearVoiceListAlongSelfSet(_type);
        }
    }
    public bool GetChatTypeVoiceSelfPlaying(ChatInfo.Type _type)
    {
        string str = _type.ToString();
        if (!YvVoiceSdk.IsWifiNetWork())
            return false;
        if (PlayerPrefs.HasKey(str))
            return PlayerPrefs.GetInt(str) == 1;
        PlayerPrefs.SetInt(str, 1);
        return PlayerPrefs.GetInt(str) == 1;
    }
    protected void ClearVoiceListAlongSelfSet(ChatInfo.Type _type)
    {
        voiceList.RemoveAll((temp) => { return temp.chatTypeID == (int)_type; });
    }
    protected void ClearVoiceCach()
    {
        InterruptVoiceSelfPlaying = false;
        IsAutoPlayingVoice = false;
        isMoveFinger = false;
        voiceList.Clear();
    }

    #endregion

    public int TouchFingerNum
    {
        get { return touchFingerNum; }
        protected set { touchFingerNum = value;
            touchFingerNum = touchFingerNum > 0 ? touchFingerNum - 1 : 0;
        }
    }

    //比对两次发送的当前语句是否有相似的地方
    protected bool HaveSimilarityContent(ChatInfo _info)
    {
        bool result = false;
        UpdateSelfContentList(_info);
        Debug.Log(selfContentList.Count);
        if (selfContentList.Count >= 3)
        {
            result = CompareCharSimilarity(selfContentList);
        }
        Debug.Log(result);
        return result;
    }
    protected void UpdateSelfContentList(ChatInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        if (selfContentList.Count < 3)
        {
            selfContentList.Add(_info);
        }
        else
        {
            selfContentList.RemoveAt(0);
            selfContentList.Add(_info);
        }
    }
    protected bool CompareCharSimilarity(List<ChatInfo> _list)
    {
        string front = _list[_list.Count - 2].ChatContent;
        string back = _list[_list.Count - 1].ChatContent;
        if (string.IsNullOrEmpty(front) || string.IsNullOrEmpty(back))
        {
            return false;
        }
        //完全一致
        if (string.Equals(front, back))
        {
            return true;
        }
        int frontCheckNum = front.Length;
        frontCheckNum = Mathf.CeilToInt(front.Length * 0.8f);
        frontCheckNum = Mathf.Clamp(frontCheckNum, 0, front.Length);
        int backCheckNum = back.Length;
        backCheckNum = Mathf.CeilToInt(back.Length * 0.8f);
        backCheckNum = Mathf.Clamp(backCheckNum, 0, back.Length);
        int shortestNum = Mathf.Min(frontCheckNum, backCheckNum);
        if (string.Equals(front.Substring(0, shortestNum), back.Substring(0, shortestNum)))
        {
            return true;
        }
        return false;
    }

    public string ChatTip
    {
        get
        {
            int chatCount = 0;
            foreach (int num in chatNumDic.Values)
            {
                chatCount += num;
            }
            string result = string.Empty;
            if(chatCount> 0)
            {
                result = chatCount >= maxChatTipNum ? "..." : chatCount.ToString();
            }
            return result;
        }
    }
}
