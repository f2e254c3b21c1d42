/*
 * Client messages: the text of a message id comes from ErrorCodeConfig ("{0}", "{1}"... replaced by
 * the words given); each message, with its button callbacks, joins messageList, is written to the
 * log and opens the message window, which shows the latest. The server's error notices
 * (pt_error_info_d001) show the message of their error code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MessageMng
{
    /// <summary>
    /// 待显示的消息
    /// </summary>
    public List<MessageST> messageList = new List<MessageST>();

    public static MessageMng CreateNew()
    {
        if (GameCenter.messageMng == null)
        {
            MessageMng res = new MessageMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.messageMng.UnRegist();
            GameCenter.messageMng.Init();
            return GameCenter.messageMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xD001, S2C_ErrorInfo);
        messageList.Clear();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD001, S2C_ErrorInfo);
        messageList.Clear();
    }

    public void AddClientMsg(int _id)
    {
        AddClientMsg(_id, new string[0], new MessageST.MessDel[0]);
    }

    public void AddClientMsg(int _id, params string[] _words)
    {
        AddClientMsg(_id, _words, new MessageST.MessDel[0]);
    }

    public void AddClientMsg(int _id, params MessageST.MessDel[] _dels)
    {
        AddClientMsg(_id, new string[0], _dels);
    }

    /// <summary>
    /// 消息_id，代入_words，按钮回调_dels（确定、取消）
    /// </summary>
    public void AddClientMsg(int _id, string[] _words, params MessageST.MessDel[] _dels)
    {
        MessageST mess = new MessageST();
        mess.messID = _id;
        mess.words = _words;
        mess.delArr = _dels;
        AddClientMsg(mess);
    }

    public void AddClientMsg(MessageST _mess)
    {
        ServerMSGRef msgRef = ConfigMng.Instance.GetServerMSGRef(_mess.messID);
        if (msgRef == null) return;
        string text = msgRef.des;
        for (int i = 0; i < _mess.words.Length; i++)
        {
            text = text.Replace("{" + i + "}", _mess.words[i]);
        }
        _mess.text = text;
        Show(_mess);
    }

    /// <summary>
    /// 直接显示文字（不经配置）
    /// </summary>
    public void AddClientMsg(string _text, bool _isTip)
    {
        MessageST mess = new MessageST();
        mess.text = _text;
        Show(mess);
    }

    /// <summary>
    /// 带物品的消息：代入物品名与数量
    /// </summary>
    public void AddClientMsg(EquipmentInfo _info, int _id)
    {
        AddClientMsg(_id, _info.ItemName, _info.StackCurCount.ToString());
    }

    public void AddClientMsg(List<EquipmentInfo> _infos, int _id)
    {
        for (int i = 0; i < _infos.Count; i++)
        {
            AddClientMsg(_infos[i], _id);
        }
    }

    /// <summary>
    /// 快捷购买缺少的物品；购买界面不在这里，先提示该物品不足
    /// </summary>
    public void OpenQuickBuyUI(EquipmentInfo _info, Action _buyOK)
    {
        AddClientMsg(12, _info.ItemName);
    }

    /// <summary>
    /// 物品不足之类的消息：代入物品_itemID的名字
    /// </summary>
    public void AddClientMsg(int _id, int _itemID, bool _isTip)
    {
        AddClientMsg(_id, new EquipmentInfo(_itemID, EquipmentBelongTo.PREVIEW).ItemName);
    }

    protected void Show(MessageST _mess)
    {
        messageList.Add(_mess);
        Debug.Log(_mess.text);
        GameCenter.uIMng.GenGUI(GUIType.MESSAGE, true);
    }

    protected void S2C_ErrorInfo(Pt _info)
    {
        pt_error_info_d001 info = _info as pt_error_info_d001;
        if (info != null)
        {
            AddClientMsg(info.error);
        }
    }
}
