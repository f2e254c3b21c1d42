/*
 * One chat message, received or to be sent. Its text may be a link: "[0,instanceId,eid]" an item,
 * "[1,text,url]" a voice message (the text recognised and where the sound is), "[2,team
 * name,<lev|force|count>]" a team advert.
 */
using UnityEngine;

public class ChatInfo
{
    /// <summary>
    /// 频道（chanle）
    /// </summary>
    public enum Type
    {
        None = 0,
        World = 1,
        Camp = 2,
        Guild = 3,
        Team = 4,
        Private = 5,
        Horn = 6,
        System = 7,
        PrivateSystem = 8,
        ReleaseTeam = 9,
        Current = 10,
        All = 11,
        Equip = 12,
    }

    /// <summary>
    /// 喇叭：系统的或玩家的
    /// </summary>
    public enum ChatHornType
    {
        SystemHorn = 1,
        PlayerHorn = 2,
    }

    /// <summary>
    /// 发送者ID，0为系统
    /// </summary>
    public ulong senderID;
    public string senderName = string.Empty;
    public string receiveName = string.Empty;
    /// <summary>
    /// The channel as a ChatInfo.Type value, stored as an int taken from the message's chanle.
    /// </summary>
    public int chatTypeID;
    public string chatContent = string.Empty;
    /// <summary>
    /// 收到的时间（Time.realtimeSinceStartup）
    /// </summary>
    public float receiveTime;
    public bool isContinEquipment;
    public bool isContinVoice;
    /// <summary>
    /// 物品链接的物品数量
    /// </summary>
    public int equipCount;
    protected string voiceText = string.Empty;
    protected string voiceUrlPath = string.Empty;

    public ChatInfo()
    {
    }

    public ChatInfo(pt_chat_d208 _pt)
    {
        senderID = _pt.send_uid;
        senderName = _pt.send_name;
        receiveName = _pt.rec_name;
        chatTypeID = (int)_pt.chanle;
        // Only the first content string is used. An empty list leaves chatContent as string.Empty,
        // which ReadLink then passes over because it is too short.
        if (_pt.content.Count > 0) chatContent = _pt.content[0];
        receiveTime = Time.realtimeSinceStartup;
        ReadLink();
    }

    public ChatInfo(int _type, string _content, string _receiveName)
    {
        chatTypeID = _type;
        chatContent = _content;
        receiveName = _receiveName;
        receiveTime = Time.realtimeSinceStartup;
        ReadLink();
    }

    /// <summary>
    /// Copies an already parsed message under a new item count. ReadLink is not called again,
    /// because the link flags and voice fields are copied along.
    /// </summary>
    public ChatInfo(ChatInfo _info, int _equipCount)
    {
        senderID = _info.senderID;
        senderName = _info.senderName;
        receiveName = _info.receiveName;
        chatTypeID = _info.chatTypeID;
        chatContent = _info.chatContent;
        receiveTime = _info.receiveTime;
        isContinEquipment = _info.isContinEquipment;
        isContinVoice = _info.isContinVoice;
        voiceText = _info.voiceText;
        voiceUrlPath = _info.voiceUrlPath;
        equipCount = _equipCount;
    }

    /// <summary>
    /// 显示的文字（语音为识别出的文字）
    /// </summary>
    public string ChatContent
    {
        get { return isContinVoice ? voiceText : chatContent; }
    }

    public string VoiceUrlPath
    {
        get { return voiceUrlPath; }
    }

    public ChatHornType HornType
    {
        get { return senderID == 0 ? ChatHornType.SystemHorn : ChatHornType.PlayerHorn; }
    }

    /// <summary>
    /// 内容不为空白
    /// </summary>
    public bool ContentIsLegal
    {
        get { return chatContent != null && chatContent.Trim().Length > 0; }
    }

    protected void ReadLink()
    {
        // A link needs '[' at index 0, a one-character kind at 1, ',' at 2 and a closing ']', so
        // "[0,5]" is the shortest. The length test comes first, so index 2 is always in range. Any
        // other text stays plain.
        if (chatContent == null || chatContent.Length < 5 || chatContent[0] != '[' || chatContent[2] != ',' || !chatContent.EndsWith("]")) return;
        if (chatContent[1] == '0')
        {
            // Only the flag is set here; the instance and item ids inside the link are not parsed.
            isContinEquipment = true;
        }
        else if (chatContent[1] == '1')
        {
            int last = chatContent.LastIndexOf(',');
            // The comma at index 2 is always found, so last <= 2 means there is no second comma,
            // and the text is left plain.
            if (last <= 2) return;
            isContinVoice = true;
            // The voice text lies between the two commas, and the url follows the last comma
            // without the closing bracket. For "[1,hello,a/b]", last = 8, Substring(3, 5) gives
            // "hello" and Substring(9, 13 - 8 - 2) gives "a/b".
            voiceText = chatContent.Substring(3, last - 3);
            voiceUrlPath = chatContent.Substring(last + 1, chatContent.Length - last - 2);
        }
    }
}
